/*
 * Loads and stores the node tree as XML. Open parses a file and rebuilds the tree from its root
 * element, and Save writes Root back. Two recursive helpers map elements to nodes and attributes
 * to properties.
 */
using System;
using System.IO;
using System.Xml;
using SaiNode;

namespace SaiFile
{
    /// <summary>
    /// A .pr0 profile file: the node tree as XML, an element per node named by its tag
    /// and an attribute per property. Only the nodes marked Save are written.
    /// </summary>
    public class Pr0file
    {
        public Base Root { get; set; }

        public virtual void New()
        {
            Root = null;
        }

        public virtual bool Open(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                // Root is replaced only after the whole file has loaded and been read; on a caught
                // I/O, access or XML error it keeps its previous value.
                Root = Read(doc.DocumentElement, null);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is XmlException)
            {
                return false;
            }
        }

        public virtual bool Save(string path)
        {
            // With no tree, Save returns false without creating or touching the file.
            if (Root == null) return false;
            try
            {
                using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = true }))
                {
                    Write(writer, Root);
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// The new node is attached to its parent by its constructor, so the results of the
        /// recursive calls need not be kept. Text and comment nodes are skipped.
        /// </summary>
        static Base Read(XmlElement element, Base parent)
        {
            Base node = Base.Create(element.Name, parent);
            foreach (XmlAttribute attribute in element.Attributes) node.Properties[attribute.Name] = attribute.Value;
            foreach (XmlNode child in element.ChildNodes)
                if (child is XmlElement) Read((XmlElement)child, node);
            return node;
        }

        static void Write(XmlWriter writer, Base node)
        {
            writer.WriteStartElement(node.Tag);
            foreach (var property in node.Properties) writer.WriteAttributeString(property.Key, property.Value);
            // A child whose Save is false is left out with its whole subtree; the node passed in
            // is written whatever its own flag.
            foreach (Base child in node)
                if (child.Save) Write(writer, child);
            writer.WriteEndElement();
        }
    }
}
