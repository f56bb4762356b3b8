/*
 * Drives API's static entry points against the 0C13 mouse and checks each result by reading it
 * back from the device. Each test first selects the mouse through ApiTestBase.Select. Background
 * workers are started through Run, which blocks until the worker's percentage callback reports
 * 100. Results come back either through ReadProfile into API.ProfileData or as raw SendCommand and
 * GetCommand replies, and profile rows are compared with API.ProfileDefaultData over their first
 * ProfileMemSize bytes only. The constructor and Dispose bracket every test with StandIn_Plug
 * calls, because API keeps its device state in statics that outlive a single test.
 */
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using ConfigAp.handle;
using Tests.ProfileEditor;
using Xunit;

namespace Tests.ConfigAp.Api
{
    /// <summary>
    /// The paths of a mouse with 2054-byte feature reports (stand-in M2054, 0738:0C13): whole
    /// profile blocks, one-report macros, memory blocks and the vendor resets.
    /// </summary>
    [Collection("API")]
    public class BlockDeviceTests : ApiTestBase
    {
        /// <summary>
        /// Takes a comma-separated key list. After the call, the tests can select 0C13 and, in one
        /// test, 0C11, so the keys decide which mice the HID layer lists.
        /// </summary>
        [DllImport("hid.dll")]
        static extern int StandIn_Plug(string keys);

        public BlockDeviceTests()
        {
            // Both keys are needed because MacroGoesOutInOneReportAfterA134ByteMouse selects the
            // 0C11 mouse before the 0C13 one.
            StandIn_Plug("M2054,BAT6PLUS");
        }

        /// <summary>
        /// Clears the plugged keys and UseDevice before the base deletes the folders; both live in
        /// static state that the next test class in the API collection would otherwise inherit.
        /// </summary>
        public override void Dispose()
        {
            StandIn_Plug("");
            API.UseDevice = "";
            base.Dispose();
        }

        /// <summary>
        /// Rows made by NewImage are 27 times ProfileMemSize long (one profile plus 26 macro
        /// slots), so this cuts row n down to the profile bytes and leaves the macro areas out of
        /// comparisons.
        /// </summary>
        static byte[] Profile(byte[][] image, int n) => image[n].Take(API.ProfileMemSize).ToArray();

        /// <summary>
        /// The reset worker reports through the reset callback, so Run's completion callback is
        /// forwarded there.
        /// </summary>
        static void Reset() => Run(() => API.ResetProfles(new byte[] { 2, 1 }), c => API.SetResetDevicePercentageCallBack(p => c(p)));

        /// <summary>
        /// Reads two profiles, matching the two rows that the preceding reset restores and that the
        /// assertions compare.
        /// </summary>
        static void Read() => Run(() => API.ReadProfile(2), c => API.SetDevicePercentageCallBack(c));

        [Fact]
        public void ProfileBlocksAreResetReadAndWritten()
        {
            Select("0C13");
            // The 2054-byte report length is what separates this mouse's paths from the 134-byte
            // 0C11 mouse in DeviceTests.
            Assert.Equal(2054u, API.UseReportLength);
            Reset();
            Read();
            // After a reset and a full read, both rows must equal the factory image byte for byte.
            Assert.Equal(new byte[] { 2, 0 }, API.ProfileData.ProfileLevels);
            Assert.Equal(Profile(API.ProfileDefaultData.FullData, 0), Profile(API.ProfileData.FullData, 0));
            Assert.Equal(Profile(API.ProfileDefaultData.FullData, 1), Profile(API.ProfileData.FullData, 1));

            // The low nibble of Profilelevels picks the row the property setters touch, so 0x20
            // puts DPI2X into row 0 and 0x21 elsewhere targets row 1.
            API.ProfileData.Profilelevels = 0x20;
            API.ProfileData.DPI2X = 50;
            Run(() => API.WriteProfileBlock(0), c => API.SetWriteDevicePercentageCallBack(p => c(p)));
            Read();
            // The read reloads the level from the mouse, so 0x20 is set again before DPI2X is
            // taken from row 0.
            API.ProfileData.Profilelevels = 0x20;
            Assert.Equal(50, API.ProfileData.DPI2X);
            // WriteProfileBlock(0) must leave row 1 untouched, so it still matches the default.
            Assert.Equal(Profile(API.ProfileDefaultData.FullData, 1), Profile(API.ProfileData.FullData, 1));

            // a read and a write started together both finish
            var read = new ManualResetEventSlim();
            var written = new ManualResetEventSlim();
            // Run handles one worker at a time, so each worker gets its own event here; both waits
            // succeeding within 30 s shows that neither worker starves the other.
            API.SetDevicePercentageCallBack(p => { if (p == 100) read.Set(); });
            API.SetWriteDevicePercentageCallBack(p => { if (p == 100) written.Set(); });
            Assert.True(API.ReadProfile(2));
            Assert.True(API.WriteProfileBlock(0));
            Assert.True(written.Wait(30000));
            Assert.True(read.Wait(30000));
        }

        [Fact]
        public void MacroGoesOutInOneReportAfterA134ByteMouse()
        {
            // Selecting the 134-byte mouse first checks that switching to 0C13 also switches the
            // report length the macro upload uses.
            Select("0C11");
            Select("0C13");
            Reset();
            API.ProfileData.Profilelevels = 0x21;
            // Each of the MacroSize bytes differs from its neighbour, and the byte cast wraps,
            // e.g. i = 40 gives 281, stored as 25.
            var macro = Enumerable.Range(0, API.MacroSize).Select(i => (byte)(i * 7 + 1)).ToArray();
            API.ProfileData.Macro26Data = macro;
            // Macro26 is the 26th slot, 25 past UseMacro, and setting its data also binds
            // WheelDown to it as {6, slot, 0, 0, 0}.
            int slot = API.UseMacro + 25;
            Assert.Equal(new byte[] { 6, (byte)slot, 0, 0, 0 }, API.ProfileData.WheelDown);
            // Chunk 0 alone returns the whole macro from reply offset 5, whereas the 0C11 mouse
            // needs two 128-byte chunks.
            Assert.True(API.SendCommand(new byte[] { API.ReportID, 0xC6, 0x00, (byte)slot, 0 }));
            Assert.True(API.GetCommand(out byte[] reply));
            Assert.Equal(macro, reply.Skip(5).Take(API.MacroSize));
        }

        [Fact]
        public void MacroTextFileIsUploadedRecordAfterRecord()
        {
            Select("0C13");
            Directory.CreateDirectory(Folder);
            string file = Path.Combine(Folder, "test.txt");
            File.WriteAllLines(file, new[] { "03#0#0A#1E", "05#1#0A", "05#0#0A" });
            // Mono's file dialog opens at the desktop folder, which a user's desktop has, and refuses a typed path without it
            Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop, System.Environment.SpecialFolderOption.DoNotVerify));
            // The using scope confines the scripted file-name answer to the dialog that this one
            // SetTestModeMacroData call opens.
            using (new Dialogs(Dialogs.FileName(file)))
                Assert.True(API.SetTestModeMacroData(2, 3, 1, 2));
            Assert.True(API.SendCommand(new byte[] { API.ReportID, 0xC6, 0x00, 3, 0 }));
            Assert.True(API.GetCommand(out byte[] reply));
            // The header starts with 1 and 2, the last two arguments, then 14, the count of record
            // bytes from 0x03 up to the last 0x0A and its zero. The line "05#1#0A" gives 0x85
            // where "05#0#0A" gives 0x05, so a 1 in the second field sets the high bit.
            Assert.Equal(new byte[] { 1, 2, 1, 14, 0, 0x03, 0x1E, 0, 0x01, 0x0A, 0, 0x85, 0x01, 0x0A, 0, 0x05, 0x01, 0x0A, 0, 0 }, reply.Skip(5).Take(20));
        }

        [Fact]
        public void DefaultMemoryIsWrittenInBlocks()
        {
            Select("0C13");
            // Write_MEM_BLOCK reports progress through the reset callback, not the write callback.
            Run(() => API.Write_MEM_BLOCK(0), c => API.SetResetDevicePercentageCallBack(p => c(p)));
            byte value = 0;
            Assert.True(API.ReadMemData(API.DPI, ref value));
            Assert.Equal(0x41, value);
            // 0xFF*128+127 is 32767, the last byte of block 0xFF with 128-byte blocks. Matching
            // the default there shows that the final block was written, not only the first.
            Assert.True(API.ReadMemData(0xFF * 128 + 127, ref value));
            Assert.Equal(API.ProfileDefaultData.FullData[0][0xFF * 128 + 127], value);
        }

        [Fact]
        public void VendorResetsReachTheMouse()
        {
            Select("0C13");
            byte value = 0;
            // Mode 0 is checked only through memory address 0xEE; mode 2 below is checked by a
            // full profile read-back.
            Run(() => API.Reset_Quasatia_AllProfiles(0), c => API.SetResetDevicePercentageCallBack(p => c(p)));
            Assert.True(API.ReadMemData(0xEE, ref value));
            Assert.Equal(0, value);

            Run(() => API.Reset_Quasatia_AllProfiles(2), c => API.SetResetDevicePercentageCallBack(p => c(p)));
            Read();
            Assert.Equal(Profile(API.ProfileDefaultData.FullData, 0), Profile(API.ProfileData.FullData, 0));
            Assert.Equal(Profile(API.ProfileDefaultData.FullData, 1), Profile(API.ProfileData.FullData, 1));

            // report 5 keeps the stored profiles that the interrupt-out reset clears
            Assert.True(API.SendCommand(new byte[] { 5, 0, 3, 0xCD, 0x11, 0x22 }));
            // stored[4] echoes index 4 of the report-5 data just sent (0x11). After
            // Reset_BRIVERIA_AllProfiles, the same byte reads 0xFF.
            Assert.True(API.SendCommand(new byte[] { API.ReportID, 0xC4, 0x0C, 3 }));
            Assert.True(API.GetCommandWithReportID(5, out byte[] stored));
            Assert.Equal(0x11, stored[4]);
            Assert.True(API.Reset_BRIVERIA_AllProfiles());
            Assert.True(API.GetCommandWithReportID(5, out stored));
            Assert.Equal(0xFF, stored[4]);
        }
    }
}
