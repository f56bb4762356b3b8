/*
 * Exercises the stored-profile model through its public calls alone. The first test gives a
 * profile three programmable sections and checks that commands keep unique Ids, that a section
 * takes only the Id of a command the profile still holds, and that Clear resets everything. The
 * second test builds a command whose enter, hold and exit blocks press keys, then checks that
 * CompleteCommand appends the releases still missing.
 */
using System;
using System.Linq;
using Xunit;
using Zalvazo.ProfileControl.StoredProfiles;
using Action = Zalvazo.ProfileControl.StoredProfiles.Action;

namespace Tests.StoredProfiles
{
    public class StoredProfileTests
    {
        /// <summary>
        /// Value 1 is used as a press and 0 as a release throughout; the tests compare actions with
        /// ==, so two separately built actions with equal arguments must compare equal.
        /// </summary>
        private static Action Key(ushort usage, byte value)
        {
            return new Action(Action.EndPointType.Keyboard, 7, usage, value, 0);
        }

        [Fact]
        public void ProfileKeepsCommandsSectionAssignmentsAndFlags()
        {
            var profile = new Profile(3) { Name = "Shooter", Id = Guid.NewGuid() };
            var fire = new Command(Guid.NewGuid(), "Fire");
            var reload = new Command(Guid.NewGuid(), "Reload");
            profile.AddCommand(fire);
            profile.AddCommand(reload);

            // A reused Id throws even under a different name.
            Assert.Throws<InvalidOperationException>(() => profile.AddCommand(new Command(fire.Id, "Again")));
            Assert.True(profile.InsertProgrammingAssignment(0, fire.Id));
            Assert.True(profile.InsertProgrammingAssignment(2, reload.Id));
            // An Id that belongs to no command is refused with false, and section 1 stays
            // unassigned.
            Assert.False(profile.InsertProgrammingAssignment(1, Guid.NewGuid()));
            Assert.False(profile.ProgrammableSections[1].IsAssigned);
            profile.RemoveProgrammingAssignment(2);
            profile.RemoveCommand(reload.Id);
            // The assignment and then the command are removed, so reload's Id no longer names a
            // held command and assigning it fails.
            Assert.False(profile.InsertProgrammingAssignment(2, reload.Id));
            profile.SetProgrammableSectionFlag(1, ProgrammableSection.Flags.Latched);

            Assert.Equal(new[] { fire }, profile.Commands);
            Assert.Equal(fire.Id, profile.ProgrammableSections[0].Assignment);
            Assert.False(profile.ProgrammableSections[2].IsAssigned);
            Assert.Equal(ProgrammableSection.Flags.Latched, profile.ProgrammableSections[1].SectionFlags);

            // Clear drops commands, section assignments and section flags together.
            profile.Clear();
            Assert.Empty(profile.Commands);
            Assert.Equal(ProgrammableSection.Flags.None, profile.ProgrammableSections[1].SectionFlags);
            Assert.False(profile.ProgrammableSections[0].IsAssigned);
        }

        [Fact]
        public void CompletingACommandAddsTheMissingKeyUps()
        {
            var command = new Command(Guid.NewGuid(), "Combo");
            // Enter presses 4 and 5 but releases only 5, which leaves 4 held past the enter block.
            command.GetActionBlock(ActionBlock.Type.Enter).Add(Key(4, 1));
            command.GetActionBlock(ActionBlock.Type.Enter).Add(Key(5, 1));
            command.GetActionBlock(ActionBlock.Type.Enter).Add(Key(5, 0));
            var hold = new ActionBlock(ActionBlock.Type.Hold, ActionBlock.Flags.IsOpen);
            hold.Add(Key(6, 1));
            command.SetActionBlock(hold);
            command.GetActionBlock(ActionBlock.Type.Exit).Add(Key(7, 1));
            Assert.False(command.IsSimpleCommand);

            // Worked case: hold gains a release of 6, giving 2 actions; exit gains the release of
            // its own 7, then the release of 4 left open from enter, giving 3; enter keeps its 3
            // actions; the hold block object is kept, not replaced.
            command.CompleteCommand();

            Assert.Same(hold, command.GetActionBlock(ActionBlock.Type.Hold));
            Assert.True(hold.Children.Last() == Key(6, 0));
            Assert.Equal(2, hold.Count);
            var exit = command.GetActionBlock(ActionBlock.Type.Exit);
            Assert.Equal(3, exit.Count);
            Assert.True(exit[1] == Key(7, 0));
            Assert.True(exit[2] == Key(4, 0));
            Assert.Equal(3, command.GetActionBlock(ActionBlock.Type.Enter).Count);
        }
    }
}
