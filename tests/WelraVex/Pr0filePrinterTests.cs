using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using SaiNode.Schema.SD;
using WelraVex;
using Xunit;

namespace Tests.WelraVex
{
    public class Pr0filePrinterTests
    {
        static readonly Guid Alias = new Guid("0c0a1a5e-0000-4000-8000-000000000001");
        static readonly Guid Jump = Guid.NewGuid(), Fire = Guid.NewGuid();

        // A controller with `buttons` buttons, a hat and a wheel; shift states as named, the second selected by button 1.
        static Profile MakeProfile(int buttons, params string[] shiftNames)
        {
            var profile = new Profile(null) { Name = "Racing" };
            var commands = CommandList.CreateNode(profile);
            new Command(commands) { Guid = Jump, Name = "Jump" };
            new Command(commands) { Guid = Fire, Name = "Fire" };
            var controller = new Controller(ControllerList.CreateNode(profile)) { Guid = Alias, Group = "Mouse" };
            new Member(controller) { Name = "Left" };
            new Member(controller) { Name = "Right" };
            var controls = ControlList.CreateNode(controller);
            for (uint hid = 1; hid <= buttons; hid++) new ControlButton(controls) { Hid = hid, Name = "Button " + hid };
            new ControlHat(controls) { Hid = 100, Name = "Hat", Way = 8 };
            new ControlAxis(controls) { Hid = 101, Name = "Wheel" };
            var shifts = ShiftList.CreateNode(controller);
            Guid first = Guid.Empty;
            foreach (string name in shiftNames)
            {
                var shift = new Shift(shifts) { Guid = Guid.NewGuid(), Name = name, Fallback = first };
                var assignments = AssignmentList.CreateNode(shift);
                for (uint hid = 1; hid <= buttons; hid++)
                    new Band(Bands.CreateNode(new ControlButton(assignments) { Hid = hid, RoleType = PersistRole.EnumRoleType.BandTable })) { Value = 1, Command = Fire };
                var hatBands = Bands.CreateNode(new ControlHat(assignments) { Hid = 100, RoleType = PersistRole.EnumRoleType.Bands });
                for (uint v = 0; v < 9; v++) new Band(hatBands) { Value = v, Command = Jump };
                var wheelBands = Bands.CreateNode(new ControlAxis(assignments) { Hid = 101, RoleType = PersistRole.EnumRoleType.Bands });
                new Band(wheelBands) { Value = 50, Command = Jump };
                new Band(wheelBands) { Value = 100, Command = Fire };
                if (first == Guid.Empty) first = shift.Guid;
                else
                {
                    new ShiftCommand(shift) { Command = Jump };
                    new ButtonHid(ButtonCombo.CreateNode(SelectionSet.CreateNode(shift))) { Value = 1 };
                }
            }
            return profile;
        }

        // The pages as bitmaps, landscape letter at 100 dpi. Mono's PrintDocument.Print wants an installed
        // printer even for a preview, so the pages are driven here as it drives them: a preview controller,
        // BeginPrint, then PrintPage until no more pages.
        static List<Bitmap> PrintToImages(Pr0filePrinter printer)
        {
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            var document = (PrintDocument)typeof(Pr0filePrinter).GetField("m_document", Private).GetValue(printer);
            document.PrintController = new PreviewPrintController();
            typeof(PrintDocument).GetMethod("OnBeginPrint", Private).Invoke(document, new object[] { new PrintEventArgs() });
            var pages = new List<Bitmap>();
            PrintPageEventArgs e;
            do
            {
                var page = new Bitmap(1100, 850);
                page.SetResolution(100, 100);
                pages.Add(page);
                using (var g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    e = new PrintPageEventArgs(g, new Rectangle(50, 40, 1000, 770), new Rectangle(0, 0, 1100, 850), document.DefaultPageSettings);
                    try { typeof(Pr0filePrinter).GetMethod("OnPrintPage", Private).Invoke(printer, new object[] { document, e }); }
                    catch (TargetInvocationException x) { throw x.InnerException; }
                }
            } while (e.HasMorePages && pages.Count < 5);
            return pages;
        }

        static Pr0filePrinter MakePrinter()
        {
            var printer = new Pr0filePrinter();
            printer.Artist.DeviceNameBrush = new SolidBrush(Color.Red);
            printer.Artist.ProfilePageBrush = new SolidBrush(Color.Lime);
            printer.Artist.ShiftNameBrush = new SolidBrush(Color.Blue);
            printer.Artist.ControlNameBrush = new SolidBrush(Color.Magenta);
            printer.Artist.CommandNameBrush = new SolidBrush(Color.Cyan);
            printer.Artist.ControlNameUnassignedBrush = new SolidBrush(Color.Orange);
            return printer;
        }

        // Whether text of the colour was drawn in the area.
        static bool Shows(Bitmap page, Color c, int left, int top, int right, int bottom)
        {
            int n = 0;
            for (int y = top; y < bottom; y++)
                for (int x = left; x < right; x++)
                {
                    Color p = page.GetPixel(x, y);
                    if (Math.Abs(p.R - c.R) + Math.Abs(p.G - c.G) + Math.Abs(p.B - c.B) < 90) n++;
                }
            return n > 10;
        }

        static bool Same(Bitmap a, Bitmap b, int left, int top, int right, int bottom)
        {
            for (int y = top; y < bottom; y++)
                for (int x = left; x < right; x++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y)) return false;
            return true;
        }

        [Fact]
        public void PrintsAPr0fileAsShiftColumnsAndControlRowsOverTwoPages()
        {
            string path = Path.GetTempFileName();
            try
            {
                Assert.True(new SaiFile.Pr0file { Root = MakeProfile(22, "Normal", "Shifted") }.Save(path));
                using (var printer = MakePrinter())
                {
                    Assert.True(printer.SetProfileData(path, Alias));
                    var pages = PrintToImages(printer);

                    Assert.Equal(2, pages.Count);
                    foreach (Bitmap page in pages)
                    {
                        Assert.True(Shows(page, Color.Red, 300, 30, 800, 80));          // the device
                        Assert.True(Shows(page, Color.Lime, 50, 80, 300, 110));         // the profile
                        Assert.True(Shows(page, Color.Lime, 900, 80, 1050, 110));       // the page number
                        Assert.True(Shows(page, Color.Blue, 350, 105, 550, 135));       // the shift columns
                        Assert.True(Shows(page, Color.Blue, 550, 105, 750, 135));
                        Assert.True(Shows(page, Color.Cyan, 550, 130, 750, 170));       // shift command, fallback
                        Assert.True(Shows(page, Color.Magenta, 350, 170, 550, 200));    // a control row per column
                        Assert.True(Shows(page, Color.Magenta, 550, 170, 750, 200));
                        Assert.False(Shows(page, Color.Orange, 0, 0, 1100, 850));
                    }
                    Assert.True(Shows(pages[0], Color.Magenta, 350, 740, 550, 800));   // the first page is full
                    Assert.False(Same(pages[0], pages[1], 900, 80, 1050, 110));
                    Assert.True(Shows(pages[1], Color.Cyan, 350, 190, 550, 400));      // the hat's and wheel's commands
                    Assert.False(Shows(pages[1], Color.Magenta, 350, 450, 750, 800));

                    var again = PrintToImages(printer);   // as the preview dialog's Print button does
                    Assert.Equal(2, again.Count);
                    Assert.True(Same(pages[1], again[1], 0, 0, 1100, 850));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ASystemHatPrintsAsUnassigned()
        {
            var profile = MakeProfile(1, "Normal");
            var controller = ProfileParts.FindController(profile, Alias);
            ((ControlHat)ControlProgrammable.FindProgrammableControl(100, ProfileParts.FindShiftList(controller))).RoleType = PersistRole.EnumRoleType.CC_System;
            using (var printer = MakePrinter())
            {
                Assert.True(printer.SetProfileData(profile, Alias));
                Assert.True(Shows(Assert.Single(PrintToImages(printer)), Color.Orange, 0, 170, 1100, 850));
            }
        }

        [Fact]
        public void AColumnWiderThanThePageWontFit()
        {
            var profile = MakeProfile(1, "Normal");
            ProfileParts.FindControlList(ProfileParts.FindController(profile, Alias)).GetChild(0).Name = new string('W', 80);
            using (var printer = MakePrinter())
            {
                Assert.True(printer.SetProfileData(profile, Alias));
                Assert.Throws<PageWontFitException>(() => PrintToImages(printer));
            }
        }

        [Fact]
        public void WithoutTheControllerNothingIsPrinted()
        {
            using (var printer = new Pr0filePrinter())
            {
                Assert.False(printer.SetProfileData(MakeProfile(1, "Normal"), Guid.NewGuid()));
                Assert.False(printer.SetProfileData("/nonexistent/profile.pr0", Alias));
                Assert.False(printer.Print(null));
                Assert.False(printer.PrintPreview(null));
            }
        }
    }
}
