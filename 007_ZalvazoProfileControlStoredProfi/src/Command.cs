namespace Zalvazo.ProfileControl.StoredProfiles
{
    #region Using Statements
    using System;
    using System.Collections.Generic;
    using System.Linq;
    #endregion

    public sealed class Command
    {
        #region Data members...
        private Dictionary<ActionBlock.Type, ActionBlock> m_blocks = new Dictionary<ActionBlock.Type, ActionBlock>();

        private UInt64 m_hash = 0;
        #endregion

        #region Constructor...
        public Command(Guid id, String name)
        {
            // Assign the variables
            Id = id;
            Name = name;

            // Add the action blocks
            m_blocks.Add(ActionBlock.Type.Enter, new ActionBlock(ActionBlock.Type.Enter));
            m_blocks.Add(ActionBlock.Type.Hold, new ActionBlock(ActionBlock.Type.Hold));
            m_blocks.Add(ActionBlock.Type.Exit, new ActionBlock(ActionBlock.Type.Exit));

            // Invalidate the hash
            InvalidateHash();
        }
        #endregion

        #region Properties...

        public String Name { get; set; }

        public Guid Id { get; private set; }

        /// <summary>
        /// A method of determining if the profile is identical to another profile
        /// </summary>
        public UInt64 Hash
        {
            get
            {
                if (IsHashValid)
                    return m_hash;

                m_hash = RecalculateHash();
                return m_hash;
            }
        }

		public bool IsSimpleCommand => ((m_blocks[ActionBlock.Type.Enter].Count == 1) &&
						(m_blocks[ActionBlock.Type.Hold].Count == 0) &&
						(m_blocks[ActionBlock.Type.Exit].Count == 0));

		private bool IsHashValid => (m_hash != 0);
		#endregion Properties

		#region Functions...

		/// <summary>
		/// Gets the specified action block.  Returns null if the action block does not exist.
		/// </summary>
		/// <param name="type">The block you wish to get.</param>
		/// <returns>An ActionBlock instance or null.</returns>
		public ActionBlock GetActionBlock(ActionBlock.Type type)
        {
            if (m_blocks.ContainsKey(type))
            {
                return m_blocks[type];
            }
            return null;
        }


        /// <summary>
        /// Sets the specified action block, overwrites the block already in existance.
        /// </summary>
        /// <param name="actionBlock">The block to set</param>
        public void SetActionBlock(ActionBlock actionBlock)
        {
            m_blocks[actionBlock.BlockId] = actionBlock;
            InvalidateHash();
        }

        public void CompleteCommand()
        {
            // get all the unpaired actions in the enter action block
            Action[] enterList = GetUnpairedActions(m_blocks[ActionBlock.Type.Enter]);

            // get all the unpaired actions in the hold action block
            Action[] holdList = GetUnpairedActions(m_blocks[ActionBlock.Type.Hold]);

            // get all the unpaired actions in the exit action block
            Action[] exitList = GetUnpairedActions(m_blocks[ActionBlock.Type.Exit]);

            // combine holdList and enterList: holdList's actsion will start DOWN.  
            // Add exit actions to add UP at the end of the macro.
            foreach (Action action in holdList)
            {
                m_blocks[ActionBlock.Type.Hold].Add(new Action(action.EndPoint, action.Page, action.Usage, 0, 0));
            }

            // add exit actions to add UP at the end of the macro
            foreach (Action action in exitList)
            {
                m_blocks[ActionBlock.Type.Exit].Add(new Action(action.EndPoint, action.Page, action.Usage, 0, 0));
            }

            // add enter actions to add UP at the end of the macro
            foreach (Action action in enterList)
            {
                m_blocks[ActionBlock.Type.Exit].Add(new Action(action.EndPoint, action.Page, action.Usage, 0, 0));
            }

            // Invalidate the hash
            InvalidateHash();
        }

        /// <summary>
        /// Returns an array of actions that do not have a corresponding ACTION_UP.
        /// 
        /// A negative time area is the result from reducing the time in the previous action.
        /// We read the negative time so we know to subtract the value from the current ACTION_UP 
        /// time and replace the actions time.
        /// 
        /// The actions must be reduced before we find the unpaired actions.
        /// </summary>
        /// <param name="block">The action block to check.</param>
        /// <returns>An array of actions that are unpaired</returns>
        private static Action[] GetUnpairedActions(ActionBlock block)
        {
            uint actionId;
            Dictionary<uint, Action> tempMap = new Dictionary<uint, Action>();
            foreach (Action action in block.Children)
            {
                // Ignore if it is consumer
                if (action.Page == 1)
                    continue;

                // Make up something unique you can look up later 
                actionId = MakeActionId(action);

                // If the action is already down, then lets just ignore it 
                // This has to be done to allow conciseness in keyboard/mouse code
                if (action.Value == 1 &&
                    tempMap.ContainsKey(actionId))
                    continue;

                // push down
                if (action.Value == 1)
                    tempMap.Add(actionId, action);

                // pull up
                if (action.Value == 0)
                {
                    if (tempMap.ContainsKey(actionId))
                        tempMap.Remove(actionId);
                }
            }
            return tempMap.Values.ToArray(); 
        }

        private static UInt32 MakeActionId(Action action)
        {
            int actionId = 0;
            actionId += action.Page << 24;
            actionId += action.Usage << 8;
            actionId += (byte)action.EndPoint;
            return (UInt32)actionId;
        }

        private UInt64 RecalculateHash()
        {
            UInt64 hash = 0;
            // Hash by the sum of each block found.
            foreach (ActionBlock.Type type in Enum.GetValues(typeof(ActionBlock.Type)))
            {
                // Get the Action Block
                ActionBlock actionBlock = GetActionBlock(type);
                if (actionBlock != null)
                {
                    hash += actionBlock.Hash;
                }
            }

            UInt64 idhighBits = 0;
            UInt64 idlowBits = 0;
			byte[] idBytes = Id.ToByteArray();
			for (int i = 0; i < idBytes.Length; i++)
			{
				if (i < 8)
				{
					idhighBits <<= 8;
					idhighBits += idBytes[i];
				}
				else
				{
					idlowBits <<= 8;
					idlowBits += idBytes[i];
				}
			}

            UInt64 siv = idhighBits & idlowBits;
            hash = hash | siv;
            return hash;
        }

        private void InvalidateHash()
        {
            m_hash = 0;
        }
        #endregion  Functions
    }
}
