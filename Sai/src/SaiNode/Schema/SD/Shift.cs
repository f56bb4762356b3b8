/*
 * Node classes for shift states: their list, the button combinations that select a shift, their
 * assignments, and nodes that name a command by guid. ShiftList.UpdateFallbacks repairs fallback
 * links across the list. Shift.GetChildControl reads assignments by position from the
 * AssignmentList child. NotSavedNode refuses the save flag, so it and everything under it stay out
 * of the file.
 */
using System;
using System.Collections.Generic;

namespace SaiNode.Schema.SD
{
    public class ShiftList : Base
    {
        public const string StaticTag = "ShiftList";
        public ShiftList(Base parent) : base(parent, StaticTag) { }
        public static ShiftList CreateNode(Base parent) { return new ShiftList(parent); }

        /// <summary>
        /// A shift whose fallback names no shift of the list falls back to none (its own guid).
        /// </summary>
        public static void UpdateFallbacks(ShiftList shiftList)
        {
            if (shiftList == null) return;
            // Uses two passes, collecting all guids first so a fallback may name a shift that
            // comes later. With A(fallback b) and B(fallback x), where no shift has guid x, A
            // keeps b and B falls back to its own guid. An absent fallback reads as Guid.Empty and
            // is reset the same way. Only direct Shift children count.
            List<Guid> guids = new List<Guid>();
            shiftList.ForEach(n => { Shift shift = n as Shift; if (shift != null) guids.Add(shift.Guid); });
            shiftList.ForEach(n => { Shift shift = n as Shift; if (shift != null && !guids.Contains(shift.Fallback)) shift.Fallback = shift.Guid; });
        }
    }

    /// <summary>
    /// A shift state: the buttons that select it (SelectionSet) and its assignments (AssignmentList).
    /// </summary>
    public class Shift : Base
    {
        public const string StaticTag = "Shift";
        public Shift(Base parent) : base(parent, StaticTag) { }
        public static Shift CreateNode(Base parent) { return new Shift(parent); }

        public Guid Guid { get { return GetGuid("Guid"); } set { SetProperty("Guid", value); } }
        public Guid Fallback { get { return GetGuid("Fallback"); } set { SetProperty("Fallback", value); } }

        /// <summary>
        /// The assignments in the order of the controller's controls (not saved).
        /// </summary>
        public List<NodeControl> Controls { get { return m_controls; } }

        /// <summary>
        /// Only the first AssignmentList child is used. An index past its count, or a child that
        /// isn't a NodeControl, gives null; a negative index throws from the list indexer.
        /// </summary>
        public NodeControl GetChildControl(int index)
        {
            Base list = FindChild(AssignmentList.StaticTag);
            return (list != null && index < list.NChildren) ? list.GetChild(index) as NodeControl : null;
        }

        /// <summary>
        /// Kept apart from the AssignmentList children, so it is neither written nor cloned.
        /// </summary>
        List<NodeControl> m_controls = new List<NodeControl>();
    }

    public class SelectionSet : Base
    {
        public const string StaticTag = "SelectionSet";
        public SelectionSet(Base parent) : base(parent, StaticTag) { }
        public static SelectionSet CreateNode(Base parent) { return new SelectionSet(parent); }
    }

    public class ButtonCombo : Base
    {
        public const string StaticTag = "ButtonCombo";
        public ButtonCombo(Base parent) : base(parent, StaticTag) { }
        public static ButtonCombo CreateNode(Base parent) { return new ButtonCombo(parent); }
    }

    public class ButtonHid : Base
    {
        public const string StaticTag = "ButtonHid";
        public ButtonHid(Base parent) : base(parent, StaticTag) { }
        public static ButtonHid CreateNode(Base parent) { return new ButtonHid(parent); }

        public uint Value { get { return GetUInt("Value"); } set { SetProperty("Value", value); } }
    }

    public class AssignmentList : Base
    {
        public const string StaticTag = "AssignmentList";
        public AssignmentList(Base parent) : base(parent, StaticTag) { }
        public static AssignmentList CreateNode(Base parent) { return new AssignmentList(parent); }
    }

    /// <summary>
    /// Holds what the editor needs and never writes to the file.
    /// </summary>
    public class NotSavedNode : Base
    {
        public const string StaticTag = "NotSavedNode";
        public NotSavedNode(Base parent) : base(parent, StaticTag) { }
        public static NotSavedNode CreateNode(Base parent) { return new NotSavedNode(parent); }

        /// <summary>
        /// The getter always returns false and the setter does nothing. So Write skips the node and
        /// its subtree, UpSaveFlag(true) through it returns false, and clones made via Create stay
        /// unsaved.
        /// </summary>
        public override bool Save { get { return false; } set { } }
    }

    /// <summary>
    /// A node that assigns a command (by its guid).
    /// </summary>
    public class NodeCommandAssignment : Base
    {
        public const string StaticTag = "NodeCommandAssignment";
        public NodeCommandAssignment(Base parent) : this(parent, StaticTag) { }
        /// <summary>
        /// The protected constructor lets Band and ShiftCommand keep the Command guid under their
        /// own tags.
        /// </summary>
        protected NodeCommandAssignment(Base parent, string tag) : base(parent, tag) { }
        public static NodeCommandAssignment CreateNode(Base parent) { return new NodeCommandAssignment(parent); }

        public Guid Command { get { return GetGuid("Command"); } set { SetProperty("Command", value); } }
    }

    public class ShiftCommand : NodeCommandAssignment
    {
        public new const string StaticTag = "ShiftCommand";
        public ShiftCommand(Base parent) : base(parent, StaticTag) { }
        public static new ShiftCommand CreateNode(Base parent) { return new ShiftCommand(parent); }
    }
}
