/*
 * Holds a tree node's properties as strings keyed by name, and its children in file order. Typed
 * subclasses read and write properties through the protected Get and Set helpers. Create maps a
 * tag to the subclass that declares it, so a file reads back into typed nodes. Child lists change
 * through the Parent setter, except in InsertBefore, which places a node at a chosen position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace SaiNode
{
    /// <summary>
    /// A node of a schema tree: its tag, its properties, its parent and its ordered children.
    /// Save marks the nodes that are written to the file.
    /// </summary>
    public class Base : IEnumerable<Base>
    {
        public Base(Base parent, string tag)
        {
            Tag = tag;
            Save = true;
            Parent = parent;
        }

        public string Tag { get; private set; }

        /// <summary>
        /// Assigning detaches the node from its old parent and appends it at the end of the new
        /// one; setting the same parent again moves the node to the last place.
        /// </summary>
        public Base Parent
        {
            get { return m_parent; }
            set
            {
                if (m_parent != null) m_parent.m_children.Remove(this);
                m_parent = value;
                if (m_parent != null) m_parent.m_children.Add(this);
            }
        }

        public string Name { get { return GetString("Name"); } set { SetProperty("Name", value); } }

        public virtual bool Save { get; set; }

        public bool HasChildren { get { return m_children.Count > 0; } }

        public int NChildren { get { return m_children.Count; } }

        public Base GetChild(int index)
        {
            return m_children[index];
        }

        public Base FindChild(string tag)
        {
            return m_children.Find(c => c.Tag == tag);
        }

        /// <summary>
        /// Direct children are searched before any descendant, then each child's subtree in order.
        /// So for children A and B, where B has the tag and so does a child of A, B is returned.
        /// </summary>
        public Base FindChildRecursive(string tag)
        {
            Base found = FindChild(tag);
            for (int i = 0; found == null && i < m_children.Count; i++)
                found = m_children[i].FindChildRecursive(tag);
            return found;
        }

        /// <summary>
        /// Marks this node and its ancestors; returns false when one of them can't take the mark.
        /// </summary>
        public bool UpSaveFlag(bool save)
        {
            // Every node up to the root is set, without stopping early. The result is false when
            // any of them reads back a different value, as a node whose Save ignores its setter
            // does.
            bool all = true;
            for (Base node = this; node != null; node = node.Parent)
            {
                node.Save = save;
                all &= node.Save == save;
            }
            return all;
        }

        /// <summary>
        /// Moves this node into the sibling's parent, just before the sibling.
        /// </summary>
        public void InsertBefore(Base sibling)
        {
            // The node leaves its old list before the index is taken, so with children [A, B, C],
            // C.InsertBefore(A) gives [C, A, B]. The field is set directly to avoid the setter's
            // append. The sibling must have a parent.
            Parent = null;
            m_parent = sibling.m_parent;
            m_parent.m_children.Insert(m_parent.m_children.IndexOf(sibling), this);
        }

        public Base CloneEnsureSave(Base parent)
        {
            return Clone(parent, true);
        }

        public Base CloneNoSave(Base parent)
        {
            return Clone(parent, false);
        }

        public void ForEach(Action<Base> action)
        {
            foreach (Base child in this) action(child);
        }

        /// <summary>
        /// Enumerates a copy of the child list, so callers may re-parent children while looping.
        /// </summary>
        public IEnumerator<Base> GetEnumerator()
        {
            return ((IEnumerable<Base>)m_children.ToArray()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Creates the node class that carries the tag (a plain Base for an unknown tag) under parent.
        /// </summary>
        internal static Base Create(string tag, Base parent)
        {
            // On first use, each subclass in this assembly that declares its own public static
            // StaticTag is registered under that tag; DeclaredOnly keeps a subclass without one
            // from claiming its base's tag. Registered types need a public constructor taking one
            // Base. An unknown tag gives a plain Base that keeps the tag.
            if (s_types == null)
            {
                Dictionary<string, Type> types = new Dictionary<string, Type>();
                foreach (Type type in typeof(Base).Assembly.GetTypes())
                {
                    FieldInfo field = type.IsSubclassOf(typeof(Base)) ? type.GetField("StaticTag", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly) : null;
                    if (field != null) types[(string)field.GetValue(null)] = type;
                }
                s_types = types;
            }
            Type nodeType;
            return s_types.TryGetValue(tag, out nodeType) ? (Base)Activator.CreateInstance(nodeType, parent) : new Base(parent, tag);
        }

        internal Dictionary<string, string> Properties { get { return m_properties; } }

        protected string GetString(string key)
        {
            string value;
            return m_properties.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// An absent property reads as Guid.Empty, 0 or the enum default; a malformed value throws
        /// from the parse.
        /// </summary>
        protected Guid GetGuid(string key)
        {
            string value = GetString(key);
            return value == null ? Guid.Empty : new Guid(value);
        }

        protected uint GetUInt(string key)
        {
            string value = GetString(key);
            return value == null ? 0 : uint.Parse(value, CultureInfo.InvariantCulture);
        }

        protected T GetEnum<T>(string key) where T : struct
        {
            string value = GetString(key);
            return value == null ? default(T) : (T)Enum.Parse(typeof(T), value);
        }

        protected void SetProperty(string key, object value)
        {
            // Null removes the key. Other values are stored as invariant strings, such as the enum
            // name "Repeat" or the Guid's default text, which the getters parse back.
            if (value == null) m_properties.Remove(key);
            else m_properties[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Clone goes through Create, so copies keep their subclass. Each copy in the subtree gets
        /// the same save flag, and members outside the property dictionary are not copied.
        /// </summary>
        Base Clone(Base parent, bool save)
        {
            Base copy = Create(Tag, parent);
            foreach (KeyValuePair<string, string> property in m_properties) copy.m_properties[property.Key] = property.Value;
            copy.Save = save;
            foreach (Base child in m_children) child.Clone(copy, save);
            return copy;
        }

        static Dictionary<string, Type> s_types;

        Base m_parent;
        List<Base> m_children = new List<Base>();
        Dictionary<string, string> m_properties = new Dictionary<string, string>();
    }
}
