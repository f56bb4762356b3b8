/*
 * Saves or builds a profile with one named controller, prints it with Pr0filePrinter into bitmaps,
 * and checks by colour where each part of the page landed. MakePrinter gives every kind of text
 * its own brush, Shows counts pixels close to a colour and Same compares regions pixel by pixel.
 * The expected rectangles come from the printer's private grid and helper fields, read by
 * reflection after printing. Further tests check that a system-role hat prints in the unassigned
 * colour, that an oversize column or row throws PageWontFitException, and that an unknown
 * controller or a missing file refuses to print.
 */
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
        /// <summary>
        /// The controller Guid that SetProfileData is asked for; the last test passes a fresh Guid
        /// instead and gets false.
        /// </summary>
        static readonly Guid Alias = new Guid("0c0a1a5e-0000-4000-8000-000000000001");
        static readonly Guid Jump = Guid.NewGuid(), Fire = Guid.NewGuid();

        // A controller with `buttons` buttons, a hat and a wheel; shift states as named, the second selected by button 1.
        static Profile MakeProfile(int buttons, params string[] shiftNames)
        {
            var profile = new Profile(null) { Name = "Racing" };
            var commands = CommandList.CreateNode(profile);
            new Command(commands) { Guid = Jump, Name = "Jump" };
            new Command(commands) { Guid = Fire, Name = "Fire" };
            // The group and the member names make up the device text that the first test passes to
            // DrawPageHeader to measure the header.
            var controller = new Controller(ControllerList.CreateNode(profile)) { Guid = Alias, Group = "Mouse" };
            new Member(controller) { Name = "Left" };
            new Member(controller) { Name = "Right" };
            var controls = ControlList.CreateNode(controller);
            for (uint hid = 1; hid <= buttons; hid++) new ControlButton(controls) { Hid = hid, Name = "Button " + hid };
            new ControlHat(controls) { Hid = 100, Name = "Hat", Way = 8 };
            new ControlAxis(controls) { Hid = 101, Name = "Wheel" };
            var shifts = ShiftList.CreateNode(controller);
            // Holds the first shift's Guid once set, so the first shift falls back to the empty
            // Guid and every later shift falls back to the first.
            Guid first = Guid.Empty;
            foreach (string name in shiftNames)
            {
                var shift = new Shift(shifts) { Guid = Guid.NewGuid(), Name = name, Fallback = first };
                var assignments = AssignmentList.CreateNode(shift);
                for (uint hid = 1; hid <= buttons; hid++)
                    new Band(Bands.CreateNode(new ControlButton(assignments) { Hid = hid, RoleType = PersistRole.EnumRoleType.BandTable })) { Value = 1, Command = Fire };
                var hatBands = Bands.CreateNode(new ControlHat(assignments) { Hid = 100, RoleType = PersistRole.EnumRoleType.Bands });
                // Nine hat bands, values 0 through 8, all firing Jump.
                for (uint v = 0; v < 9; v++) new Band(hatBands) { Value = v, Command = Jump };
                var wheelBands = Bands.CreateNode(new ControlAxis(assignments) { Hid = 101, RoleType = PersistRole.EnumRoleType.Bands });
                new Band(wheelBands) { Value = 50, Command = Jump };
                new Band(wheelBands) { Value = 100, Command = Fire };
                if (first == Guid.Empty) first = shift.Guid;
                else
                {
                    // Only shifts after the first get a shift command and a selection set whose
                    // button combo is button 1.
                    new ShiftCommand(shift) { Command = Jump };
                    new ButtonHid(ButtonCombo.CreateNode(SelectionSet.CreateNode(shift))) { Value = 1 };
                }
            }
            return profile;
        }

        /// <summary>
        /// Used to reach the printer's private instance fields and methods by reflection.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, Private).GetValue(o);
        }

        // The pages as bitmaps, landscape letter at 100 dpi. Mono's PrintDocument.Print wants an installed
        // printer even for a preview, so the pages are driven here as it drives them: a preview controller,
        // BeginPrint, then PrintPage until no more pages. `firstRows` gets the control row each page starts with.
        static List<Bitmap> PrintToImages(Pr0filePrinter printer, List<int> firstRows = null)
        {
            var document = (PrintDocument)Field(printer, "m_document");
            // OnBeginPrint is invoked directly afterwards, so whatever the printer does on
            // BeginPrint runs before the first page.
            document.PrintController = new PreviewPrintController();
            typeof(PrintDocument).GetMethod("OnBeginPrint", Private).Invoke(document, new object[] { new PrintEventArgs() });
            var pages = new List<Bitmap>();
            PrintPageEventArgs e;
            do
            {
                // Read before the page is drawn, so the value is the control row that page starts
                // with.
                if (firstRows != null) firstRows.Add((int)Field(Field(printer, "m_gridpage"), "m_startcontrol"));
                // 1100 by 850 pixels at 100 dpi is 11 by 8.5 inches; the margin rectangle spans x
                // 50 to 1050 and y 40 to 810, which is where the 810 bound checked in the first
                // test comes from.
                var page = new Bitmap(1100, 850);
                page.SetResolution(100, 100);
                pages.Add(page);
                using (var g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    e = new PrintPageEventArgs(g, new Rectangle(50, 40, 1000, 770), new Rectangle(0, 0, 1100, 850), document.DefaultPageSettings);
                    // Reflection wraps what the handler throws in TargetInvocationException;
                    // rethrowing the inner exception lets Assert.Throws see PageWontFitException
                    // itself.
                    try { typeof(Pr0filePrinter).GetMethod("OnPrintPage", Private).Invoke(printer, new object[] { document, e }); }
                    catch (TargetInvocationException x) { throw x.InnerException; }
                }
            } while (e.HasMorePages && pages.Count < 5);
            return pages;
        }

        static Pr0filePrinter MakePrinter()
        {
            var printer = new Pr0filePrinter();
            // One distinct colour per kind of text, so Shows can tell the parts apart.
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
                    // Channel differences are summed so that antialiased pixels near the colour
                    // still count; for red against (200, 30, 30) the sum is 55 + 30 + 30 = 115,
                    // which does not count.
                    if (Math.Abs(p.R - c.R) + Math.Abs(p.G - c.G) + Math.Abs(p.B - c.B) < 90) n++;
                }
            // More than ten matching pixels are needed, so a few stray blended pixels do not pass
            // as text.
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
            // The profile goes through a temp file so that the path overload of SetProfileData is
            // the one exercised; the finally block deletes the file.
            string path = Path.GetTempFileName();
            try
            {
                // Twenty-two buttons plus the hat and the wheel give enough rows to spill onto a
                // second page.
                Assert.True(new SaiFile.Pr0file { Root = MakeProfile(22, "Normal", "Shifted") }.Save(path));
                using (var printer = MakePrinter())
                {
                    Assert.True(printer.SetProfileData(path, Alias));
                    var firstRows = new List<int>();
                    var pages = PrintToImages(printer, firstRows);

                    // Where the document put things, whatever the fonts: the page header's height, the shift
                    // columns (centred), the header and the rows of the grid.
                    int top;
                    // DrawPageHeader returns the header's height; drawing it on a scratch bitmap
                    // measures it without touching the printed pages, and adding the top margin of
                    // 40 gives the y where the shift names start.
                    using (var scratch = new Bitmap(1100, 850))
                    {
                        scratch.SetResolution(100, 100);
                        using (var g = Graphics.FromImage(scratch))
                            top = 40 + (int)typeof(Pr0filePrinter).GetMethod("DrawPageHeader", Private)
                                .Invoke(printer, new object[] { g, new RectangleF(50, 40, 1000, 770), "Mouse (Left, Right)", "Racing", "Page 1" });
                    }
                    object grid = Field(printer, "m_gridpage"), helper = Field(printer, "m_profilehelper");
                    var controls = (List<NodeControl>)Field(helper, "m_controls");
                    var heights = (Dictionary<uint, float>)Field(grid, "m_heights");
                    var widths = (Dictionary<Guid, float>)Field(grid, "m_widths");
                    var shifts = (ShiftList)Field(helper, "m_shifts");
                    float w0 = widths[((Shift)shifts.GetChild(0)).Guid], w1 = widths[((Shift)shifts.GetChild(1)).Guid];
                    // The two shift columns are centred in the 1000-pixel width; with w0 = 300 and
                    // w1 = 400, left = 50 + 150 = 200, middle = 500 and right = 900.
                    int left = (int)(50 + (1000 - w0 - w1) / 2), middle = (int)(left + w0), right = (int)(middle + w1);
                    // The grid rows start one pixel below the grid header.
                    float gridtop = top + (float)Field(grid, "m_headerheight") + 1;

                    Assert.Equal(2, pages.Count);
                    Assert.Equal(0, firstRows[0]);
                    // With controls.Count appended, firstRows[p + 1] bounds the rows of every
                    // page, the last one included.
                    firstRows.Add(controls.Count);   // the last page ends with the last control
                    for (int p = 0; p < pages.Count; p++)
                    {
                        Bitmap page = pages[p];
                        Assert.True(Shows(page, Color.Red, 300, 40, 800, top));                  // the device
                        Assert.True(Shows(page, Color.Lime, 50, 40, 300, top));                  // the profile
                        Assert.True(Shows(page, Color.Lime, 900, 40, 1050, top));                // the page number
                        Assert.True(Shows(page, Color.Blue, left, top, middle, (int)gridtop));   // the shift columns
                        Assert.True(Shows(page, Color.Blue, middle, top, right, (int)gridtop));
                        Assert.True(Shows(page, Color.Cyan, middle, top, right, (int)gridtop));  // shift command, fallback
                        // Every control has an assignment, so the unassigned colour must not
                        // appear anywhere.
                        Assert.False(Shows(page, Color.Orange, 0, 0, 1100, 850));

                        // the rows the page holds, in both columns, the hat's and wheel's with their commands
                        Assert.True(firstRows[p] < firstRows[p + 1]);
                        float y = gridtop;
                        for (int row = firstRows[p]; row < firstRows[p + 1]; row++)
                        {
                            uint hid = controls[row].Hid;
                            int bottom = (int)(y + heights[hid]);
                            Assert.True(bottom <= 810);
                            Assert.True(Shows(page, Color.Magenta, left, (int)y, middle, bottom));
                            Assert.True(Shows(page, Color.Magenta, middle, (int)y, right, bottom));
                            // Only the hat and the wheel, Hid 100 and up, show command text in
                            // their rows; button rows must not.
                            Assert.Equal(hid >= 100, Shows(page, Color.Cyan, left, (int)y, right, bottom));
                            y += heights[hid];
                        }
                        // Nothing is drawn below the page's last row.
                        Assert.False(Shows(page, Color.Magenta, 0, (int)y + 1, 1100, 850));
                        if (p + 1 < pages.Count)   // the page is full
                            Assert.True(y + heights[controls[firstRows[p + 1]].Hid] > 810);
                    }
                    // The page-number area differs between the two pages.
                    Assert.False(Same(pages[0], pages[1], 900, 40, 1050, top));

                    // A second print must paginate again from the start and give an identical
                    // second page.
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
        public void AColumnWiderOrARowTallerThanThePageWontFit()
        {
            var profile = MakeProfile(1, "Normal");
            // An 80-character control name makes the column too wide for the page.
            ProfileParts.FindControlList(ProfileParts.FindController(profile, Alias)).GetChild(0).Name = new string('W', 80);
            using (var printer = MakePrinter())
            {
                Assert.True(printer.SetProfileData(profile, Alias));
                Assert.Throws<PageWontFitException>(() => PrintToImages(printer));
            }

            profile = MakeProfile(1, "Normal");
            var wheel = ControlProgrammable.FindProgrammableControl(101, ProfileParts.FindShiftList(ProfileParts.FindController(profile, Alias)));
            // Sixty more wheel bands make the wheel's row taller than the page.
            for (uint v = 0; v < 60; v++) new Band((Bands)wheel.GetChild(0)) { Value = v, Command = Fire };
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
                // Each call returns false: an unknown controller Guid, a missing file, and
                // printing or previewing while no profile is loaded.
                Assert.False(printer.SetProfileData(MakeProfile(1, "Normal"), Guid.NewGuid()));
                Assert.False(printer.SetProfileData("/nonexistent/profile.pr0", Alias));
                Assert.False(printer.Print(null));
                Assert.False(printer.PrintPreview(null));
            }
        }
    }
}
