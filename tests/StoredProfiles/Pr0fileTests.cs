/*
 * Tests Pr0file.ConvertPr0file, which turns an SD profile tree into a stored Profile for the
 * controller with a given Guid. MakeProfile builds one tree that all three tests share or alter.
 * The tests check the id, name, commands and action blocks that conversion produces, the two
 * callbacks that are handed the controls, and the exceptions thrown when a required part is
 * missing or an action has no device type.
 */
using System;
using System.Collections.Generic;
using SaiNode;
using Xunit;
using Zalvazo.ProfileControl.StoredProfiles;
using SD = SaiNode.Schema.SD;
using StoredAction = Zalvazo.ProfileControl.StoredProfiles.Action;

namespace Tests.StoredProfiles
{
    public class Pr0fileTests
    {
        /// <summary>
        /// Fixed Guids, so the tests can compare the stored profile's id and the command's id
        /// against known values.
        /// </summary>
        static readonly Guid Balias = new Guid("6a1e7c1b-0000-4000-8000-000000000001");
        static readonly Guid FirstShift = new Guid("6a1e7c1b-0000-4000-8000-0000000000a1");
        static readonly Guid JumpId = new Guid("6a1e7c1b-0000-4000-8000-0000000000c1");

        // A profile: another controller, then ours with a control list, two shifts and a command list.
        static SD.Profile MakeProfile(out SD.Controller controller)
        {
            var profile = new SD.Profile(null) { Name = "Racing" };
            var commands = SD.CommandList.CreateNode(profile);
            var jump = new SD.Command(commands) { Guid = JumpId, Name = "Jump" };
            // The Enter block holds a key press and its release, the Hold block repeats a mouse
            // button, and the Exit block holds one consumer action, giving conversion one block of
            // each type.
            var enter = new SD.ActionBlock(jump) { BlockType = SD.ActionBlock.EnumBlockType.Enter };
            new SD.Action(enter) { DeviceType = SD.Event.EnumDeviceType.Keyboard, Page = 7, Usage = 0x2c, Value = 1, Time = 20 };
            new SD.Action(enter) { DeviceType = SD.Event.EnumDeviceType.Keyboard, Page = 7, Usage = 0x2c, Value = 0 };
            var hold = new SD.ActionBlock(jump) { BlockType = SD.ActionBlock.EnumBlockType.Hold, PlaybackType = SD.ActionBlock.EnumPlaybackType.Repeat };
            new SD.Action(hold) { DeviceType = SD.Event.EnumDeviceType.Mouse, Page = 9, Usage = 1, Value = 1 };
            var exit = new SD.ActionBlock(jump) { BlockType = SD.ActionBlock.EnumBlockType.Exit };
            new SD.Action(exit) { DeviceType = SD.Event.EnumDeviceType.Consumer, Page = 12, Usage = 0xe9, Value = 1 };

            var controllers = SD.ControllerList.CreateNode(profile);
            // A controller with a random Guid comes first, so conversion must find its controller
            // by Guid and not by position.
            new SD.Controller(controllers) { Guid = Guid.NewGuid() };
            controller = new SD.Controller(controllers) { Guid = Balias };
            var controls = SD.ControlList.CreateNode(controller);
            new SD.ControlButton(controls) { Hid = 1, Name = "Left" };
            new Base(controls, "Group");   // a control list may hold other nodes
            new SD.ControlAxis(controls) { Hid = 2, Name = "Wheel" };
            var shifts = SD.ShiftList.CreateNode(controller);
            var shift = new SD.Shift(shifts) { Guid = FirstShift, Name = "Normal" };
            var assignments = SD.AssignmentList.CreateNode(shift);
            new SD.ControlButton(assignments) { Hid = 1 };
            // A Bands node in the assignment list is not a control, so the callbacks are handed
            // only the controls with Hid 1 and 2.
            SD.Bands.CreateNode(assignments);
            new SD.ControlAxis(assignments) { Hid = 2 };
            // The second shift is never used for the stored id; the tests expect the first shift's
            // Guid.
            new SD.Shift(shifts) { Guid = Guid.NewGuid(), Name = "Shifted" };
            return profile;
        }

        [Fact]
        public void ConvertPr0fileMakesTheStoredProfileAndHandsOnTheControls()
        {
            var profile = MakeProfile(out _);
            var stored = new Profile(4) { Name = "old" };
            var programmable = new List<uint>();
            var buttons = new List<string>();

            // The first callback receives each programmable control together with the stored
            // profile passed by ref, giving Hids 1 and 2 in order. The second receives only the
            // button, whose name "Left" comes from the control list.
            Pr0file.ConvertPr0file(profile, Balias,
                (control, p) => { Assert.Same(stored, p); programmable.Add(control.Hid); },
                (control, p) => buttons.Add(control.Name),
                ref stored);

            // The stored profile's id is the first shift's Guid, which is also what GetProfileId
            // returns for the alias.
            Assert.Equal(FirstShift, stored.Id);
            Assert.Equal(FirstShift, Pr0file.GetProfileId(profile, Balias));
            Assert.Equal("Racing", stored.Name);
            Command command = Assert.Single(stored.Commands);
            Assert.Equal(JumpId, command.Id);
            Assert.Equal("Jump", command.Name);
            ActionBlock enter = command.GetActionBlock(ActionBlock.Type.Enter);
            // The Enter block, which has no playback type set, converts to IsOpen, while the
            // Repeat hold block converts to IsClosed.
            Assert.Equal(ActionBlock.Flags.IsOpen, enter.Attributes);
            Assert.Equal(2, enter.Count);
            // The press action keeps its device, page 7, usage 0x2c, value 1 and time 20 field by
            // field, compared with the Action == operator.
            Assert.True(enter[0] == new StoredAction(StoredAction.EndPointType.Keyboard, 7, 0x2c, 1, 20));
            ActionBlock hold = command.GetActionBlock(ActionBlock.Type.Hold);
            Assert.Equal(ActionBlock.Flags.IsClosed, hold.Attributes);
            Assert.Equal(StoredAction.EndPointType.Mouse, hold[0].EndPoint);
            Assert.Equal(StoredAction.EndPointType.Consumer, command.GetActionBlock(ActionBlock.Type.Exit)[0].EndPoint);
            Assert.Equal(new uint[] { 1, 2 }, programmable);
            Assert.Equal(new[] { "Left" }, buttons);
        }

        [Fact]
        public void ConvertPr0fileRejectsProfilesWithoutTheParts()
        {
            Profile stored = new Profile(4);
            var profile = MakeProfile(out SD.Controller controller);
            // Runs the conversion with null callbacks and returns the exception's message; each
            // step below removes one more part, so every message names the next part checked.
            string Fail(Guid balias) => Assert.Throws<NullReferenceException>(() => Pr0file.ConvertPr0file(profile, balias, null, null, ref stored)).Message;

            // Guid.Empty matches neither controller, so the controller lookup fails first.
            Assert.Contains("controller", Fail(Guid.Empty));

            var shifts = controller.FindChild(SD.ShiftList.StaticTag);
            // A NotSavedNode placed before the first shift leaves the shift list with a first
            // child that is not a shift, and GetProfileId fails on it as well.
            new SD.NotSavedNode(null).InsertBefore(shifts.GetChild(0));
            Assert.Contains("shift state", Fail(Balias));
            Assert.Throws<NullReferenceException>(() => Pr0file.GetProfileId(controller));

            // With the NotSavedNode still in place, the message now names the control list, so the
            // control list is checked before the shift state.
            controller.FindChild(SD.ControlList.StaticTag).Parent = null;
            Assert.Contains("control list", Fail(Balias));

            shifts.ForEach(s => s.Parent = null);
            // Emptying the shift list fails on the shift state again.
            Assert.Contains("shift state", Fail(Balias));

            shifts.Parent = null;
            // With the whole shift list removed, the message names the shift list itself.
            Assert.Contains("shift list", Fail(Balias));
        }

        [Fact]
        public void ConvertPr0fileRejectsAnActionOfUnknownDevice()
        {
            var profile = MakeProfile(out _);
            var block = profile.FindChild(SD.CommandList.StaticTag).GetChild(0).GetChild(0);
            // The added action has no DeviceType set, and conversion rejects it with a plain
            // Exception whose message contains "DevInvalid".
            new SD.Action(block) { Page = 7, Usage = 4 };
            Profile stored = new Profile(4);

            var e = Assert.Throws<Exception>(() => Pr0file.ConvertPr0file(profile, Balias, null, null, ref stored));
            Assert.Contains("DevInvalid", e.Message);
        }
    }
}
