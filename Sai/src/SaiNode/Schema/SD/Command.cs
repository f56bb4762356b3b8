/*
 * Node classes for commands and their HID action blocks. Each class declares its own StaticTag, so
 * Base.Create maps an element of that name to the class. Each exposes typed properties stored as
 * strings in the node's property dictionary.
 */
using System;

namespace SaiNode.Schema.SD
{
    /// <summary>
    /// Carries only its tag; its content is whatever child nodes it is given.
    /// </summary>
    public class CommandList : Base
    {
        public const string StaticTag = "CommandList";
        public CommandList(Base parent) : base(parent, StaticTag) { }
        public static CommandList CreateNode(Base parent) { return new CommandList(parent); }
    }

    public class BlastList : Base
    {
        public const string StaticTag = "BlastList";
        public BlastList(Base parent) : base(parent, StaticTag) { }
        public static BlastList CreateNode(Base parent) { return new BlastList(parent); }
    }

    /// <summary>
    /// A named command: its action blocks (enter, hold, exit).
    /// </summary>
    public class Command : Base
    {
        public const string StaticTag = "Command";
        public Command(Base parent) : base(parent, StaticTag) { }
        public static Command CreateNode(Base parent) { return new Command(parent); }

        /// <summary>
        /// When absent from the file, the guid reads as Guid.Empty.
        /// </summary>
        public Guid Guid { get { return GetGuid("Guid"); } set { SetProperty("Guid", value); } }
    }

    public class ActionBlock : Base
    {
        /// <summary>
        /// Both enums are stored by member name; when the attribute is absent they read as Once and
        /// Enter.
        /// </summary>
        public enum EnumPlaybackType { Once, Repeat }
        public enum EnumBlockType { Enter, Hold, Exit }

        public const string StaticTag = "ActionBlock";
        public ActionBlock(Base parent) : base(parent, StaticTag) { }
        public static ActionBlock CreateNode(Base parent) { return new ActionBlock(parent); }

        public EnumPlaybackType PlaybackType { get { return GetEnum<EnumPlaybackType>("PlaybackType"); } set { SetProperty("PlaybackType", value); } }
        public EnumBlockType BlockType { get { return GetEnum<EnumBlockType>("BlockType"); } set { SetProperty("BlockType", value); } }
    }

    public class Event : Base
    {
        public enum EnumDeviceType { DevInvalid, Keyboard, Mouse, Consumer }

        public const string StaticTag = "Event";
        /// <summary>
        /// The protected constructor lets Action take its own tag while keeping DeviceType, which
        /// reads DevInvalid when absent.
        /// </summary>
        public Event(Base parent) : this(parent, StaticTag) { }
        protected Event(Base parent, string tag) : base(parent, tag) { }
        public static Event CreateNode(Base parent) { return new Event(parent); }

        public EnumDeviceType DeviceType { get { return GetEnum<EnumDeviceType>("DeviceType"); } set { SetProperty("DeviceType", value); } }
    }

    /// <summary>
    /// A HID report of an action block: usage page, usage, value, and the time before the next one.
    /// </summary>
    public class Action : Event
    {
        /// <summary>
        /// new hides Event's tag. Since Create reads only the field a type declares itself, Action
        /// elements map here and Event elements map to Event.
        /// </summary>
        public new const string StaticTag = "Action";
        public Action(Base parent) : base(parent, StaticTag) { }
        public static new Action CreateNode(Base parent) { return new Action(parent); }

        /// <summary>
        /// Each value is parsed as an invariant unsigned integer and reads 0 when absent.
        /// </summary>
        public uint Page { get { return GetUInt("Page"); } set { SetProperty("Page", value); } }
        public uint Usage { get { return GetUInt("Usage"); } set { SetProperty("Usage", value); } }
        public uint Value { get { return GetUInt("Value"); } set { SetProperty("Value", value); } }
        public uint Time { get { return GetUInt("Time"); } set { SetProperty("Time", value); } }
    }
}
