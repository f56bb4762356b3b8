/*
 * Checks the SD node tree and its Pr0file file form. The first test builds a profile by
 * constructing each node with its parent, saves it to a temporary file, opens it back and checks
 * which nodes and values survive, and checks that bad or missing files make Open return false. The
 * other tests cover moving, cloning and save-flag marking of nodes, and how
 * ShiftList.UpdateFallbacks resets fallbacks.
 */
using System;
using System.IO;
using System.Linq;
using SaiFile;
using SaiNode;
using SaiNode.Schema.SD;
using Xunit;

namespace Tests.Sai
{
    public class SchemaTests
    {
        [Fact]
        public void Pr0fileSavesTheTreeAndOpensItBack()
        {
            Guid alias = Guid.NewGuid();
            var profile = new Profile(null) { Name = "Racing", Version = 3 };
            var controller = new Controller(ControllerList.CreateNode(profile)) { Guid = alias, Group = "Mouse" };
            var hat = new ControlHat(ControlList.CreateNode(controller)) { Hid = 0x39, Way = 8, RoleType = PersistRole.EnumRoleType.Bands, Name = "Hat" };
            new Band(Bands.CreateNode(hat)) { Value = 2, Command = alias };
            // A plain Base node with a free tag is written and read back with its name, and it
            // keeps its place between ControlList and ShiftList.
            new Base(controller, "Vendor").Name = "kept";
            // A command list with Save cleared is left out of the file, as the null check after
            // reopening shows.
            CommandList.CreateNode(profile).Save = false;
            // A shift placed under a NotSavedNode is not written, so the shift list is empty when
            // the file is opened again.
            new Shift(new NotSavedNode(ShiftList.CreateNode(controller)));
            // GetTempFileName creates the file; the finally block deletes it even when an
            // assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                Assert.True(new Pr0file { Root = profile }.Save(path));
                var file = new Pr0file();
                Assert.True(file.Open(path));

                var root = Assert.IsType<Profile>(file.Root);
                Assert.Equal("Racing", root.Name);
                Assert.Equal(3u, root.Version);
                Assert.Null(root.FindChild(CommandList.StaticTag));
                var loaded = ProfileParts.FindController(root, alias);
                Assert.Equal("Mouse", loaded.Group);
                Assert.Equal(new[] { "ControlList", "Vendor", "ShiftList" }, loaded.Select(n => n.Tag));
                Assert.False(ProfileParts.FindShiftList(loaded).HasChildren);
                Assert.Equal("kept", loaded.FindChild("Vendor").Name);
                var h = Assert.IsType<ControlHat>(ControlProgrammable.FindProgrammableControl(0x39, ProfileParts.FindControlList(loaded)));
                Assert.Equal(8u, h.Way);
                Assert.Equal(PersistRole.EnumRoleType.Bands, h.RoleType);
                var band = Assert.IsType<Band>(h.FindChildRecursive(Band.StaticTag));
                Assert.Equal(2u, band.Value);
                Assert.Equal(alias, band.Command);

                // A truncated root element and a path that does not exist both make Open return
                // false rather than throw.
                File.WriteAllText(path, "<Profile>");
                Assert.False(file.Open(path));
                Assert.False(file.Open(path + ".missing"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void NodesMoveCloneAndMarkSaveAsTheEditorNeeds()
        {
            var controller = new Controller(null);
            var list = ControlList.CreateNode(controller);
            var a = new ControlButton(list) { Hid = 1 };
            var b = new ControlAxis(list) { Hid = 2 };
            new MouseX(b) { Sensitivity = 5 };

            // Setting Parent to the list the node is already in moves it to the end, so a comes
            // after b at index 1.
            a.Parent = list;
            Assert.Same(a, list.GetChild(1));
            // With a null parent the clone is a detached deep copy whose nodes all have Save set;
            // InsertBefore then places it ahead of the original, as the controller's first child.
            var clone = Assert.IsType<ControlList>(list.CloneEnsureSave(null));
            clone.InsertBefore(list);
            Assert.Same(clone, controller.GetChild(0));
            var copied = Assert.IsType<ControlAxis>(clone.GetChild(0));
            Assert.Equal(5u, ((MouseX)copied.GetChild(0)).Sensitivity);
            Assert.True(copied.GetChild(0).Save);
            // CloneNoSave clears Save on the copy and on its children.
            var unsaved = b.CloneNoSave(list);
            Assert.False(unsaved.Save || unsaved.GetChild(0).Save);

            list.Save = controller.Save = false;
            // Marking upward from b sets Save on the list and the controller and returns true.
            Assert.True(b.UpSaveFlag(true));
            Assert.True(list.Save && controller.Save);
            var assignments = AssignmentList.CreateNode(Shift.CreateNode(new NotSavedNode(ShiftList.CreateNode(controller))));
            // Marking upward from a node that has a NotSavedNode among its ancestors returns
            // false.
            Assert.False(assignments.UpSaveFlag(true));
        }

        [Fact]
        public void UpdateFallbacksDropsFallbacksToShiftsThatAreGone()
        {
            var shifts = ShiftList.CreateNode(null);
            var first = new Shift(shifts) { Guid = Guid.NewGuid() };
            var second = new Shift(shifts) { Guid = Guid.NewGuid(), Fallback = first.Guid };
            var third = new Shift(shifts) { Guid = Guid.NewGuid(), Fallback = Guid.NewGuid() };

            // The first shift, with no fallback set, falls back to itself; the second keeps the
            // first shift's Guid; the third's fallback names no shift in the list, so it is reset
            // to its own Guid.
            ShiftList.UpdateFallbacks(shifts);

            Assert.Equal(first.Guid, first.Fallback);
            Assert.Equal(first.Guid, second.Fallback);
            Assert.Equal(third.Guid, third.Fallback);
        }
    }
}
