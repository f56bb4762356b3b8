namespace Zalvazo.ProfileControl.StoredProfiles
{
    #region Using Statements
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Reflection;
    #endregion

    public sealed class ActionBlock
    {
        #region Types
        [Flags]
        public enum Flags : byte
        {
            IsOpen = 0x00,
            IsClosed = 0x01
        }

        public enum Type : byte
        {
            Enter = 0x00,
            Hold = 0x01,
            Exit = 0x02
        }
        #endregion

        #region Public type variables
        /// <summary>
        /// Specifies the maximum number of actions in a block.
        /// </summary>
        public static readonly int MaximumActions = 498;
        #endregion

        #region Data members...
        private List<Action> m_actions = new List<Action>();

        private UInt64 m_hash = 0;
        private ReadOnlyCollection<Action> m_readOnlyActions;
        #endregion

        #region Constructor...
        public ActionBlock(Type id)
        {
            BlockId = id;
            Attributes = Flags.IsClosed;

            m_readOnlyActions = new ReadOnlyCollection<Action>(m_actions);

            InvalidateHash();
        }

        public ActionBlock(Type id, Flags attributes)
        {
            BlockId = id;
            Attributes = attributes;

            m_readOnlyActions = new ReadOnlyCollection<Action>(m_actions);
            InvalidateHash();
        }
        #endregion

        #region Public properties
        public ActionBlock.Type BlockId { get; }

        public ActionBlock.Flags Attributes { get; set; }

        public int Count => m_actions.Count;

        /// <summary>
        /// A method of determining if the profile is identical to another profile
        /// </summary>
        public ulong Hash
        {
            get
            {
                if (IsHashValid)
                    return m_hash;

                m_hash = RecalculateHash();
                return m_hash;
            }
        }

        public ReadOnlyCollection<Action> Children => m_readOnlyActions;

        private bool IsHashValid
        {
            get
            {
                return m_hash != 0;
            }
        }
        #endregion Public properties

        #region Indexers...

        /// <summary>
        /// The indexer for the actions in the block.
        /// </summary>
        /// <param name="index">The zero based index.</param>
        /// <returns></returns>
        public Action this[int index]
        {
            get
            {
                return m_actions[index];
            }

            set
            {
                m_actions[index] = value;

                // Set dirty bale
                InvalidateHash();
            }
        }
        #endregion Indexers

        #region Functions...
        public void Add(Action action)
        {
            // Check if max commands has been reached
            if (!CheckIfListIsFull())
            {
                // Add the command to the list
                m_actions.Add(action);

                // Set dirty bale
                InvalidateHash();
            }
            else
            {
                throw new OutOfMemoryException();
            }
        }

        public bool Contains(Action action)
        {
            return m_actions.Contains(action);
        }

        public void Insert(int index, Action action)
        {
            // Check that we have not added too many
            if (index >= MaximumActions)
                throw new IndexOutOfRangeException($"{Assembly.GetExecutingAssembly().FullName}: Index number: {index} is too large. Maximum number of actions are {MaximumActions}");

            // Check if max commands has been reached
            if (!CheckIfListIsFull())
            {
                // Add the command to the list
                m_actions.Insert(index, action);

                // Set dirty bale
                InvalidateHash();
            }
            else
            {
                throw new OutOfMemoryException();
            }
        }

        public bool Remove(Action action)
        {
            // Remove the action from the list
            bool removed = m_actions.Remove(action);

            // Set dirty bale
            InvalidateHash();

            return removed;
        }

        public void RemoveAt(int index)
        {
            // Remove the action from the list
            m_actions.RemoveAt(index);

            // Set dirty bale
            InvalidateHash();
        }


        public void Clear()
        {
            // Clear the list
            m_actions.Clear();

            InvalidateHash();
        }

        public int IndexOf(Action item)
        {
            return m_actions.IndexOf(item);
        }

        private bool CheckIfListIsFull()
        {
            return m_actions.Count == MaximumActions;
        }

        private UInt64 RecalculateHash()
        {
            UInt64 hash = 0;
            for (int i = 0; i < m_actions.Count; i++)
            {
                // The overhead of needlessly traversing an empty array is negligible
                // and does not justify maintaining an array length attribute.
                if (m_actions[i] != null)
                {
                    hash += m_actions[i].Hash;
                }
                hash <<= 2;
            }
            return hash;
        }

        private void InvalidateHash()
        {
            m_hash = 0;
        }
        #endregion Functions
    }
}
