/*
 * Node classes for the controller's controls and their settings. NodeControl carries a HID usage
 * and ControlProgrammable adds the role. Buttons, axes, mouse axes and hats derive from
 * ControlProgrammable with their own tags. MouseX, MouseY, Mouse, Directional, Bands and Band hold
 * per-role settings. The Controls list, Template, Index and CommandNode live in plain members
 * rather than the property dictionary, so Pr0file never writes them and Clone does not copy them.
 */
using System;
using System.Collections.Generic;

namespace SaiNode.Schema.SD
{
    /// <summary>
    /// RoleType stores the member name; an absent attribute reads as CC_System.
    /// </summary>
    public static class PersistRole
    {
        /// <summary>
        /// What a programmable control does.
        /// </summary>
        public enum EnumRoleType { CC_System, BandTable, Bands, Directional, MouseX, MouseY, Mouse, Axis }
    }

    public class ControlList : Base
    {
        public const string StaticTag = "ControlList";
        public ControlList(Base parent) : base(parent, StaticTag) { }
        public static ControlList CreateNode(Base parent) { return new ControlList(parent); }

        /// <summary>
        /// The controls in index order (not saved).
        /// </summary>
        public List<NodeControl> Controls { get { return m_controls; } }

        /// <summary>
        /// Separate from the child list: adding a control here does not add a child node, nor the
        /// reverse.
        /// </summary>
        List<NodeControl> m_controls = new List<NodeControl>();
    }

    /// <summary>
    /// A control of the controller, known by its HID usage.
    /// </summary>
    public class NodeControl : Base
    {
        public const string StaticTag = "NodeControl";
        public NodeControl(Base parent) : this(parent, StaticTag) { }
        /// <summary>
        /// Protected constructors along this hierarchy let each subclass pass its own tag while
        /// sharing the Hid property.
        /// </summary>
        protected NodeControl(Base parent, string tag) : base(parent, tag) { }
        public static NodeControl CreateNode(Base parent) { return new NodeControl(parent); }

        public uint Hid { get { return GetUInt("Hid"); } set { SetProperty("Hid", value); } }

        /// <summary>
        /// The seed's control this one is linked to, and its index (not saved).
        /// </summary>
        public NodeControl Template { get; set; }
        /// <summary>
        /// Template and Index stay null and 0 on nodes built by Create or Clone until something
        /// assigns them.
        /// </summary>
        public int Index { get; set; }
    }

    public class ControlProgrammable : NodeControl
    {
        public new const string StaticTag = "ControlProgrammable";
        public ControlProgrammable(Base parent) : this(parent, StaticTag) { }
        protected ControlProgrammable(Base parent, string tag) : base(parent, tag) { }
        public static new ControlProgrammable CreateNode(Base parent) { return new ControlProgrammable(parent); }

        public PersistRole.EnumRoleType RoleType { get { return GetEnum<PersistRole.EnumRoleType>("RoleType"); } set { SetProperty("RoleType", value); } }

        /// <summary>
        /// Searches controlList's descendants depth-first in child order. A child is returned when
        /// it is programmable with the given hid; otherwise its own subtree is searched, even below
        /// a programmable control with another hid. With children [X(hid 1) holding Y(hid 2), Z(hid
        /// 2)], hid 2 returns Y. controlList itself is not tested, and no match gives null.
        /// </summary>
        public static ControlProgrammable FindProgrammableControl(uint hid, Base controlList)
        {
            foreach (Base child in controlList)
            {
                ControlProgrammable control = child as ControlProgrammable;
                if (control == null || control.Hid != hid) control = FindProgrammableControl(hid, child);
                if (control != null) return control;
            }
            return null;
        }
    }

    public class ControlButton : ControlProgrammable
    {
        public new const string StaticTag = "ControlButton";
        public ControlButton(Base parent) : base(parent, StaticTag) { }
        public static new ControlButton CreateNode(Base parent) { return new ControlButton(parent); }
    }

    public class ControlAxis : ControlProgrammable
    {
        public new const string StaticTag = "ControlAxis";
        public ControlAxis(Base parent) : this(parent, StaticTag) { }
        protected ControlAxis(Base parent, string tag) : base(parent, tag) { }
        public static new ControlAxis CreateNode(Base parent) { return new ControlAxis(parent); }
    }

    public class ControlMouseAxis : ControlAxis
    {
        public new const string StaticTag = "ControlMouseAxis";
        public ControlMouseAxis(Base parent) : base(parent, StaticTag) { }
        public static new ControlMouseAxis CreateNode(Base parent) { return new ControlMouseAxis(parent); }
    }

    public class ControlHat : ControlProgrammable
    {
        public new const string StaticTag = "ControlHat";
        public ControlHat(Base parent) : base(parent, StaticTag) { }
        public static new ControlHat CreateNode(Base parent) { return new ControlHat(parent); }

        /// <summary>
        /// The number of directions (4, 8; 9 with the centre).
        /// </summary>
        public uint Way { get { return GetUInt("Way"); } set { SetProperty("Way", value); } }
    }

    public class MouseX : Base
    {
        public const string StaticTag = "MouseX";
        public MouseX(Base parent) : base(parent, StaticTag) { }
        public static MouseX CreateNode(Base parent) { return new MouseX(parent); }

        public uint Sensitivity { get { return GetUInt("Sensitivity"); } set { SetProperty("Sensitivity", value); } }
    }

    public class MouseY : Base
    {
        public const string StaticTag = "MouseY";
        public MouseY(Base parent) : base(parent, StaticTag) { }
        public static MouseY CreateNode(Base parent) { return new MouseY(parent); }

        public uint Sensitivity { get { return GetUInt("Sensitivity"); } set { SetProperty("Sensitivity", value); } }
    }

    public class Mouse : Base
    {
        public const string StaticTag = "Mouse";
        public Mouse(Base parent) : base(parent, StaticTag) { }
        public static Mouse CreateNode(Base parent) { return new Mouse(parent); }

        public uint XSensitivity { get { return GetUInt("XSensitivity"); } set { SetProperty("XSensitivity", value); } }
        public uint YSensitivity { get { return GetUInt("YSensitivity"); } set { SetProperty("YSensitivity", value); } }
    }

    /// <summary>
    /// An axis that runs one command when it moves up and another when it moves down.
    /// </summary>
    public class Directional : Base
    {
        public const string StaticTag = "Directional";
        public Directional(Base parent) : base(parent, StaticTag) { }
        public static Directional CreateNode(Base parent) { return new Directional(parent); }

        public uint Sensitivity { get { return GetUInt("Sensitivity"); } set { SetProperty("Sensitivity", value); } }
        /// <summary>
        /// Each guid reads as Guid.Empty when the attribute is absent.
        /// </summary>
        public Guid Up { get { return GetGuid("Up"); } set { SetProperty("Up", value); } }
        public Guid Down { get { return GetGuid("Down"); } set { SetProperty("Down", value); } }
    }

    public class Bands : Base
    {
        public const string StaticTag = "Bands";
        public Bands(Base parent) : base(parent, StaticTag) { }
        public static Bands CreateNode(Base parent) { return new Bands(parent); }
    }

    /// <summary>
    /// A band of an axis (up to Value %) or a hat direction (Value 0..8), with its command.
    /// </summary>
    public class Band : NodeCommandAssignment
    {
        /// <summary>
        /// Band inherits the Command guid from NodeCommandAssignment, and its own StaticTag makes
        /// Create build it for Band elements.
        /// </summary>
        public new const string StaticTag = "Band";
        public Band(Base parent) : base(parent, StaticTag) { }
        public static new Band CreateNode(Base parent) { return new Band(parent); }

        /// <summary>
        /// Value is stored and parsed like the other unsigned properties. CommandNode, below, holds
        /// a node reference outside the dictionary and is set independently of the stored Command
        /// guid.
        /// </summary>
        public uint Value { get { return GetUInt("Value"); } set { SetProperty("Value", value); } }

        /// <summary>
        /// The command node the band runs (not saved).
        /// </summary>
        public Command CommandNode { get; set; }
    }
}
