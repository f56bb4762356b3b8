/*
 * Defines node types of a profile tree built on Base, plus look-ups that walk that tree. Each of
 * the four node classes passes its StaticTag to the Base constructor and offers a CreateNode
 * factory that builds a node under a given parent. Typed properties read and write named values
 * through Base's getters and SetProperty. ProfileParts keeps the controller and profile being
 * edited in one shared instance. Its static methods go from a profile through its ControllerList
 * to a Controller, then to that controller's ShiftList or ControlList, or from a profile to its
 * CommandList.
 */
using System;

namespace SaiNode.Schema.SD
{
    /// <summary>
    /// The root of a profile: its command lists and the controllers it programs.
    /// </summary>
    public class Profile : Base
    {
        public const string StaticTag = "Profile";
        public Profile(Base parent) : base(parent, StaticTag) { }
        public static Profile CreateNode(Base parent) { return new Profile(parent); }

        public uint Version { get { return GetUInt("Version"); } set { SetProperty("Version", value); } }
    }

    public class ControllerList : Base
    {
        public const string StaticTag = "ControllerList";
        public ControllerList(Base parent) : base(parent, StaticTag) { }
        public static ControllerList CreateNode(Base parent) { return new ControllerList(parent); }
    }

    /// <summary>
    /// A controller (a group of member devices) found by its alias guid; holds its control list and shift list.
    /// </summary>
    public class Controller : Base
    {
        public const string StaticTag = "Controller";
        public Controller(Base parent) : base(parent, StaticTag) { }
        public static Controller CreateNode(Base parent) { return new Controller(parent); }

        public Guid Guid { get { return GetGuid("Guid"); } set { SetProperty("Guid", value); } }
        public string Group { get { return GetString("Group"); } set { SetProperty("Group", value); } }
    }

    public class Member : Base
    {
        public const string StaticTag = "Member";
        public Member(Base parent) : base(parent, StaticTag) { }
        public static Member CreateNode(Base parent) { return new Member(parent); }
    }

    /// <summary>
    /// The parts of the profile being edited, and the look-ups of its lists.
    /// </summary>
    public class ProfileParts
    {
        /// <summary>
        /// Shared by every caller; Controller and Profile start null until a caller sets them.
        /// </summary>
        public static readonly ProfileParts Instance = new ProfileParts();

        public Controller Controller { get; set; }
        public Profile Profile { get; set; }

        /// <summary>
        /// Returns the first Controller child of the profile's ControllerList whose Guid equals
        /// guid, skipping children of other types; returns null when there is no such list or no
        /// child matches.
        /// </summary>
        public static Controller FindController(Profile profile, Guid guid)
        {
            Base list = profile.FindChild(ControllerList.StaticTag);
            if (list != null)
                foreach (Base child in list)
                {
                    Controller controller = child as Controller;
                    if (controller != null && controller.Guid == guid) return controller;
                }
            return null;
        }

        /// <summary>
        /// Yields null when the child found by this tag is missing or is not a ShiftList; the two
        /// look-ups below work the same way.
        /// </summary>
        public static ShiftList FindShiftList(Controller controller)
        {
            return controller.FindChild(ShiftList.StaticTag) as ShiftList;
        }

        public static ControlList FindControlList(Controller controller)
        {
            return controller.FindChild(ControlList.StaticTag) as ControlList;
        }

        public static CommandList FindCommandList(Profile profile)
        {
            return profile.FindChild(CommandList.StaticTag) as CommandList;
        }
    }
}
