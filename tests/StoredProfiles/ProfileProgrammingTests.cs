/*
 * Checks the packet list that ProfileDeviceInterface.BuildProfileProgramming makes from a stored
 * Profile. The first test walks the list in order: four profile packets (header, name, modified
 * time and id), then the packets for each assigned command, then packets for the programmable
 * sections, and it checks bytes at fixed offsets. The second test fills a block to its action
 * limit and checks that every action is written, each with its index, within a time limit.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using Zalvazo.ProfileControl.StoredProfiles;
using Action = Zalvazo.ProfileControl.StoredProfiles.Action;

namespace Tests.StoredProfiles
{
    public class ProfileProgrammingTests
    {
        /// <summary>
        /// The offset where the payload starts in every packet; GuidAt and ProfileStrings.GetString
        /// both read from here.
        /// </summary>
        private const int DataIndex = 7;

        private static Guid GuidAt(byte[] packet)
        {
            return new Guid(packet.Skip(DataIndex).Take(16).ToArray());
        }

        private static int CommandNumber(byte[] packet)
        {
            // Bytes 4 and 5 form a big-endian command number: 0x00 followed by 0x01 reads as 1.
            return packet[4] << 8 | packet[5];
        }

        [Fact]
        public void PacketsClearNameTimeAndGuidThenAssignedCommandsThenSections()
        {
            // The name is longer than the device keeps, so the name packet holds only its first 29
            // characters.
            var profile = new Profile(3) { Name = "A profile name longer than the device keeps", Id = Guid.NewGuid() };
            var unassigned = new Command(Guid.NewGuid(), "Unused");
            var fire = new Command(Guid.NewGuid(), "Fire");
            fire.GetActionBlock(ActionBlock.Type.Enter).Add(new Action(Action.EndPointType.Mouse, 9, 1, 1, 0x0102));
            fire.GetActionBlock(ActionBlock.Type.Exit).Add(new Action(Action.EndPointType.Mouse, 9, 1, 0, 0));
            fire.GetActionBlock(ActionBlock.Type.Exit).Attributes = ActionBlock.Flags.IsOpen;
            profile.AddCommand(unassigned);
            profile.AddCommand(fire);
            // Only an assigned command is sent; the unassigned one adds no packets.
            profile.InsertProgrammingAssignment(1, fire.Id);
            profile.SetProgrammableSectionFlag(2, ProgrammableSection.Flags.Latched);

            var packets = new ProfileDeviceInterface().BuildProfileProgramming(profile);

            Assert.Throws<NullReferenceException>(() => new ProfileDeviceInterface().BuildProfileProgramming(null));
            Assert.All(packets, p => Assert.Equal(0xff, p[0]));
            // The total is 17: packets 0 to 3 for the profile, 4 to 10 for the one assigned
            // command, and six section packets from index 11.
            Assert.Equal(4 + 2 + 3 + 2 + 3 * 2, packets.Count);
            Assert.Equal(new byte[] { 0x07, 0x03 }, packets[0].Skip(1).Take(2));
            Assert.Equal("A profile name longer than th", ProfileStrings.GetString(packets[1], DataIndex));
            Assert.Equal(0, CommandNumber(packets[1]));
            Assert.Equal(profile.ModifiedTime.ToString("s"), ProfileStrings.GetString(packets[2], DataIndex));
            Assert.Equal(profile.Id, GuidAt(packets[3]));

            // the assigned command goes to slot 0, sent as command number 1
            Assert.Equal("Fire", ProfileStrings.GetString(packets[4], DataIndex));
            Assert.Equal(fire.Id, GuidAt(packets[5]));
            // All seven packets of the assigned command carry command number 1.
            Assert.All(packets.Skip(4).Take(7), p => Assert.Equal(1, CommandNumber(p)));
            Assert.Equal(new byte[] { 0x07, 0x08, 0, 0, 1, 0, 1 }, packets[6].Skip(1).Take(7));
            Assert.Equal(new byte[] { 0x07, 0x01, 0, 0, 1, 0, 0, 0, 2, 0, 9, 0, 1, 1, 1, 2 }, packets[7].Skip(1).Take(16));
            Assert.Equal(new byte[] { 0x08, 1, 1 }, new[] { packets[8][2], packets[8][6], packets[8][DataIndex] });
            Assert.Equal(new byte[] { 0x08, 2, 0 }, new[] { packets[9][2], packets[9][6], packets[9][DataIndex] });
            Assert.Equal(0, packets[10][DataIndex + 7]);

            // each section's mapping (0xff when unassigned) and flags
            var sections = packets.Skip(11).ToList();
            Assert.Equal(new byte[] { 0x06, 0, 0xff }, new[] { sections[0][2], sections[0][DataIndex], sections[0][DataIndex + 1] });
            Assert.Equal(new byte[] { 1, 0 }, sections[2].Skip(DataIndex).Take(2));
            Assert.Equal(new byte[] { 2, 0xff }, sections[4].Skip(DataIndex).Take(2));
            Assert.Equal(new byte[] { 0x07, 2, 0, 0, 0, 1 }, new[] { sections[5][2] }.Concat(sections[5].Skip(DataIndex).Take(5)));
            Assert.Equal(new byte[] { 0, 0, 0, 0 }, sections[1].Skip(DataIndex + 1).Take(4));
        }

        [Fact]
        public void AFullActionBlockIsWrittenWithEveryIndex()
        {
            var profile = new Profile(1) { Name = "Long", Id = Guid.NewGuid() };
            var macro = new Command(Guid.NewGuid(), "Macro");
            ActionBlock hold = macro.GetActionBlock(ActionBlock.Type.Hold);
            // Fills the Hold block up to MaximumActions; one more Add throws OutOfMemoryException.
            for (int i = 0; i < ActionBlock.MaximumActions; i++)
            {
                hold.Add(new Action(Action.EndPointType.Keyboard, 7, 4, (byte)(i % 2), 0));
            }
            Assert.Throws<OutOfMemoryException>(() => hold.Add(new Action(Action.EndPointType.Keyboard, 7, 4, 0, 0)));
            profile.AddCommand(macro);
            profile.InsertProgrammingAssignment(0, macro.Id);

            // The build runs on a task with a three-second wait, so a loop that never ends fails
            // the test instead of hanging it.
            var build = Task.Run(() => new ProfileDeviceInterface().BuildProfileProgramming(profile));

            Assert.True(build.Wait(TimeSpan.FromSeconds(3)));
            var actions = build.Result.Where(p => p[1] == 0x07 && p[2] == 0x01).ToList();
            Assert.Equal(ActionBlock.MaximumActions, actions.Count);
            // Each action packet's index is read big-endian from the payload's first two bytes,
            // and the indexes must run from 0 to MaximumActions - 1 with no gaps.
            Assert.Equal(Enumerable.Range(0, ActionBlock.MaximumActions), actions.Select(p => p[DataIndex] << 8 | p[DataIndex + 1]));
        }
    }
}
