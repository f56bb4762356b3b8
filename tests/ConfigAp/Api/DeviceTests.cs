/*
 * Exercises API against the 0C11 mouse, whose feature reports are 134 bytes. Every test but
 * DeviceIsFoundAndSelected selects that mouse through ApiTestBase.Select before any device call.
 * Writes go either directly through API calls or through ProfileData setters, whose low
 * Profilelevels nibble picks the target row; background workers finish through Run. Results are
 * checked by reading back through ReadProfile, raw SendCommand and GetCommand replies, the
 * registered input callbacks, or StandIn_Led. The shared static API state is reset by ApiTestBase
 * per test, and Dispose clears UseDevice and the plugged keys.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using ConfigAp.handle;
using Xunit;
using Xunit.Abstractions;

namespace Tests.ConfigAp.Api
{
    [Collection("API")]
    public class DeviceTests : ApiTestBase
    {
        [DllImport("hid.dll")]
        static extern int StandIn_Plug(string keys);
        /// <summary>
        /// Copies the colour a plugged device shows in one LED zone into rgb; the test expects a
        /// return of 1 with it.
        /// </summary>
        [DllImport("hid.dll")]
        static extern int StandIn_Led(string key, int zone, byte[] rgb);

        readonly ITestOutputHelper output;

        public DeviceTests(ITestOutputHelper output)
        {
            this.output = output;
            // Set_Device_ID filters the listing to 0738:0C11, so only one device is expected
            // although two keys are plugged.
            StandIn_Plug("BAT6PLUS,DWS");
        }

        public override void Dispose()
        {
            StandIn_Plug("");
            API.UseDevice = "";
            base.Dispose();
        }

        static void Select() => Select("0C11");

        [Fact]
        public void MemoryIsWrittenAndReadBack()
        {
            Select();
            byte value = 0;
            // Writes and reads one byte at memory address 0x93 to round-trip a value through the
            // device.
            Assert.True(API.WriteMemData(0x93, 0x37));
            Assert.True(API.ReadMemData(0x93, ref value));
            Assert.Equal(0x37, value);
            Assert.True(API.SendCommand(new byte[] { API.ReportID, 0xC4, 0x00 }));
            Assert.True(API.GetCommand(out byte[] reply));
            // The raw reply length equals this mouse's 134-byte report length.
            Assert.Equal(134, reply.Length);
        }

        [Fact]
        public void ProfilesAreResetWrittenAndReadBack()
        {
            Select();
            // Resets the mouse to two default profiles, so the read below can compare row 1 with
            // the factory image and find the default name Profile2 at index 1.
            Run(() => API.ResetProfles(new byte[] { 2, 1 }), c => API.SetResetDevicePercentageCallBack(p => c(p)));
            Run(() => API.ReadProfile(2), c => API.SetDevicePercentageCallBack(c));
            Assert.Equal(new byte[] { 2, 0 }, API.ProfileData.ProfileLevels);
            Assert.Equal(API.ProfileDefaultData.FullData[1].Take(API.ProfileMemSize), API.ProfileData.FullData[1].Take(API.ProfileMemSize));
            Assert.Equal("Profile2", API.ProfileData.ProfileAllName[1]);

            // 0x21 targets row 1, and WriteOnebyteProfile sends only that current row, which the
            // read then shows by name and B5.
            API.ProfileData.Profilelevels = 0x21;
            API.ProfileData.ProfileName = "Changed";
            API.ProfileData.B5 = new byte[] { 1, 2, 0, 0, 0 };
            Run(() => API.WriteOnebyteProfile(), c => API.SetWriteDevicePercentageCallBack(p => c(p)));
            Run(() => API.ReadProfile(2), c => API.SetDevicePercentageCallBack(c));
            Assert.Equal("Changed", API.ProfileData.ProfileAllName[1]);
            Assert.Equal(new byte[] { 1, 2, 0, 0, 0 }, API.ProfileData.B5);

            API.ProfileData.Profilelevels = 0x20;
            API.ProfileData.DPI2X = 50;
            Run(() => API.WriteLowEndProfileBlock(0), c => API.SetWriteDevicePercentageCallBack(p => c(p)));
            Run(() => API.ReadProfile(2), c => API.SetDevicePercentageCallBack(c));
            // ProfileNum 1 shows that the read took the level the mouse holds, left by the 0x21
            // write above, not the 0x20 set here. That is why 0x20 is set again before DPI2X is
            // read from row 0.
            Assert.Equal(1, API.ProfileData.ProfileNum);
            API.ProfileData.Profilelevels = 0x20;
            Assert.Equal(50, API.ProfileData.DPI2X);
        }

        [Fact]
        public void MacroIsUploadedToItsSlotAndBoundToItsButton()
        {
            Select();
            API.ProfileData.Profilelevels = 0x21;
            // 256 bytes with the cast wrapping, e.g. i = 100 gives 300, stored as 44, so no two
            // neighbours are equal.
            var macro = Enumerable.Range(0, 256).Select(i => (byte)(i * 3)).ToArray();
            API.ProfileData.Macro3Data = macro;
            // Macro3 sits in the third slot of profile 1, two past UseMacro, and setting it binds
            // B3 to that slot.
            int slot = 1 * API.UseMacro + 2;
            Assert.Equal(new byte[] { 6, (byte)slot, 0, 0, 0 }, API.ProfileData.B3);
            // A 256-byte macro does not fit a 134-byte report. Chunk 0 returns bytes 0 to 127 and
            // chunk 1 returns bytes 128 to 255, each from reply offset 5.
            for (byte chunk = 0; chunk < 2; chunk++)
            {
                Assert.True(API.SendCommand(new byte[] { API.ReportID, 0xC6, 0x00, (byte)slot, chunk }));
                Assert.True(API.GetCommand(out byte[] reply));
                Assert.Equal(macro.Skip(chunk * 128).Take(128), reply.Skip(5).Take(128));
            }
        }

        [Fact]
        public void ShortMacroGoesToSlotSevenPaddedAndBindsButtonSeven()
        {
            Select();
            API.ProfileData.Profilelevels = 0x21;
            // Filling the slot with 0xEE first proves that the 40-byte macro below overwrites all
            // 256 bytes: the 216 bytes past 40 must read back as zero, not 0xEE.
            API.ProfileData.Macro7Data = Enumerable.Repeat((byte)0xEE, 256).ToArray();
            var macro = Enumerable.Range(1, 40).Select(i => (byte)i).ToArray();
            API.ProfileData.Macro7Data = macro;
            int slot = 1 * API.UseMacro + 6;
            Assert.Equal(new byte[] { 6, (byte)slot, 0, 0, 0 }, API.ProfileData.B7);
            var padded = macro.Concat(new byte[256 - 40]).ToArray();
            Assert.Equal(padded, API.ProfileData.Macro7Data);
            for (byte chunk = 0; chunk < 2; chunk++)
            {
                Assert.True(API.SendCommand(new byte[] { API.ReportID, 0xC6, 0x00, (byte)slot, chunk }));
                Assert.True(API.GetCommand(out byte[] reply));
                Assert.Equal(padded.Skip(chunk * 128).Take(128), reply.Skip(5).Take(128));
            }
        }

        [Fact]
        public void LedZonesThreeToNineAreWrittenWithTheProfileAndReadBack()
        {
            Select();
            Run(() => API.ResetProfles(new byte[] { 2, 1 }), c => API.SetResetDevicePercentageCallBack(p => c(p)));
            var changed = new System.Collections.Generic.List<string>();
            var data = API.ProfileData;
            // Collects every PropertyChanged name so the test can check that each setter raises
            // exactly one event under its own name.
            data.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            data.Profilelevels = 0x21;
            data.LEDZONE3METHOD = 9;
            data.LEDZONE3Color_1_Red = 0x31;
            data.LEDZONE9METHOD = 4;
            data.LEDZONE9ColorGroup2 = new byte[] { 0x91, 0x92, 0x93 };
            data.LEDZONE9TimeforStep = 300;
            // ColorGroup2 sets three bytes but must raise a single event, and the events must
            // arrive in setter order.
            Assert.Equal(new[] { "LEDZONE3METHOD", "LEDZONE3Color_1_Red", "LEDZONE9METHOD", "LEDZONE9ColorGroup2", "LEDZONE9TimeforStep" }, changed);
            Assert.Equal(9, data.FullData[1][API.LEDZONE3Method]);
            // The third byte of ColorGroup2 lands at LEDZONE9_Color_2_B in row 1.
            Assert.Equal(0x93, data.FullData[1][API.LEDZONE9_Color_2_B]);

            Run(() => API.WriteOnebyteProfile(), c => API.SetWriteDevicePercentageCallBack(p => c(p)));
            // Zeroes row 1 locally so every value checked below has to come back from the mouse.
            data.FullData[1] = new byte[data.FullData[1].Length];
            Run(() => API.ReadProfile(2), c => API.SetDevicePercentageCallBack(c));
            data.Profilelevels = 0x21;
            Assert.Equal(9, data.LEDZONE3METHOD);
            Assert.Equal(0x31, data.LEDZONE3Color_1_Red);
            Assert.Equal(4, data.LEDZONE9METHOD);
            Assert.Equal(new byte[] { 0x91, 0x92, 0x93 }, data.LEDZONE9ColorGroup2);
            // The single-colour getter reads the middle byte of the group written at once above.
            Assert.Equal(0x92, data.LEDZONE9Color_2_Green);
            // 300 is larger than a byte can hold, so this checks that the value survives the round
            // trip above 255.
            Assert.Equal(300, data.LEDZONE9TimeforStep);
        }

        [Fact]
        public void FirmwareBatteryEepromAndSensorAreQueried()
        {
            Select();
            byte fw = 0;
            // fw is reused, and each call overwrites it with its own version byte.
            Assert.True(API.Quasatia_Get_RF_FW_Ver(ref fw));
            Assert.Equal(0x05, fw);
            Assert.True(API.Quasatia_Get_Dongle_FW_Ver(ref fw));
            Assert.Equal(0x04, fw);
            int version = 0;
            Assert.True(API.GalsaFen_Get_FW_Ver(ref version));
            Assert.Equal(0x0105, version);
            var cap = new int[2];
            // Both battery calls share one two-element array; the wired call fills cap[0] and the
            // GalsaFen call fills cap[1].
            Assert.True(API.Quasatia_Wired_Get_BatteryCap(ref cap));
            Assert.Equal(80, cap[0]);
            Assert.True(API.GalsaFen_Get_BatteryCap(ref cap));
            Assert.Equal(80, cap[1]);

            byte id = 0;
            Assert.True(API.SetEEPROM_ID_AP(0x2A));
            Assert.True(API.GetEEPROM_ID_AP(ref id));
            Assert.Equal(0x2A, id);
            Assert.True(API.WriteSenMemData(0x21, 0x5A));
            Assert.True(API.ReadSenMemData(0x21, ref id));
            Assert.Equal(0x5A, id);
            Assert.True(API.ReadSenMemData(0, ref id));
            // Address 0 of sensor memory reads 0x4C, the same value
            // VendorInputReportsReachTheRegisteredCallbacks puts in API.SensorID.
            Assert.Equal(0x4C, id);
            Assert.True(API.SetLEDTestMode(1, new byte[] { 255, 0, 0 }));
            var rgb = new byte[3];
            // The LED test mode is checked on the device side: zone 1 of the plugged BAT6PLUS must
            // now hold full red.
            Assert.Equal(1, StandIn_Led("BAT6PLUS", 1, rgb));
            Assert.Equal(new byte[] { 255, 0, 0 }, rgb);
            Assert.True(API.EnterBootLoader());
            // After the jump to the boot loader, the boot listing is indexed field first, then
            // device. Field 7 holds the chip name and field 14 the vendor 0x12CF, the second
            // vendor id that Get_Device_VID reports.
            var boot = HIDFunction.ListForBootDevice(0x0738, 0x0C11);
            Assert.Equal("SN32F26x", boot[7][0]);
            Assert.Equal(0x12CF, boot[14][0]);
        }

        [Fact]
        public void VendorInputReportsReachTheRegisteredCallbacks()
        {
            Select();
            API.SensorID = 0x4C;
            Assert.True(API.SetButtonTestMode());
            bool[] buttons = null;
            int[] profile = null;
            // Keeps a copy made at callback time, so the asserts see the state of that report.
            API.SetButtonTesModeCallBack(b => buttons = (bool[])b.Clone());
            API.SetProfile_DPICallBack(d => profile = d);
            // Vendor reports count only when tagged with this device string; a different string,
            // as in the "other" case below, is refused.
            string name = API.DeviceInfo[0].ToString() + API.DeviceInfo[4] + API.DeviceInfo[5];
            // The vendor bytes go in the fourth array, and the first three stay empty.
            int[][] Report(params int[] vendor) => new[] { new int[0], new int[0], new int[0], vendor };

            Assert.True(API.RawInput_Vendor_Data(Report(3, 0xA6, 0x80, 0, 0x01), name));
            Assert.True(buttons[0]);
            // 0x80 in the first data byte marks button 0 and the button indexed by DPI1Y_Low, but
            // not button 1; all zeros releases them again.
            Assert.True(buttons[API.DPI1Y_Low]);
            Assert.False(buttons[1]);
            Assert.True(API.RawInput_Vendor_Data(Report(3, 0xA6, 0, 0, 0), name));
            Assert.False(buttons[0]);

            Assert.True(API.RawInput_Vendor_Data(Report(3, 0xA0, 0x51, 0x42, 0x12, 0, 0x12, 0), name));
            // The first four values are the nibbles of 0x51 and 0x42, and 0x42 is also stored at
            // the DPI offset of row 1.
            Assert.Equal(new[] { 5, 1, 4, 2, 800, 800 }, profile);
            Assert.Equal(0x42, API.ProfileData.FullData[1][API.DPI]);
            // A report whose first value is 2 rather than 3 is refused.
            Assert.False(API.RawInput_Vendor_Data(Report(2, 0xA0), name));
            Assert.False(API.RawInput_Vendor_Data(Report(3, 0xA0), "other"));
            Assert.True(API.LeaveButtonTestMode());
        }

        [Fact]
        public void LinkedProgramInFrontSelectsItsProfile()
        {
            Select();
            // Clears all six link registers so that no registration from another test points at
            // this process.
            for (int i = 0; i < 6; i++)
                API.writeLinkProgramRegister(i, false, "", "");
            string name = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            Assert.True(API.writeLinkProgramRegister(2, true, "/usr/bin/" + name, name));
            // The same program cannot be linked to a second profile, so registering it at index 3
            // is refused.
            Assert.False(API.writeLinkProgramRegister(3, true, "/usr/bin/" + name, name));
            Assert.True(API.IsLinkProgramEnabled(2));
            Assert.True(API.WriteProfileLEVEL(3, 1));
            API.ProfileData.Profilelevels = 0x30;

            Assert.True(API.Enable_API_LinkProgram(true));
            // Polls up to 50 times at 100 ms, about 5 s, for the link watcher to switch to profile
            // 2 while this process is running.
            for (int i = 0; i < 50 && API.ProfileData.ProfileNum != 2; i++)
                Thread.Sleep(100);
            API.Enable_API_LinkProgram(false);
            Assert.Equal(2, API.ProfileData.ProfileNum);
            byte level = 0;
            Assert.True(API.ReadMemData(0x94, ref level));
            // The level byte at 0x94 becomes 0x32: the high nibble 3 comes from WriteProfileLEVEL,
            // and the low nibble is the linked profile 2.
            Assert.Equal(0x32, level);
        }

        [Fact]
        public void LaunchKeyStartsTheProgramRegisteredForItsButton()
        {
            Select();
            string marker = Folder + "/launched";
            string script = Folder + "/launch.sh";
            System.IO.Directory.CreateDirectory(Folder);
            // The script's only effect is to create the marker file, so the marker appearing
            // proves that the registered program was started.
            System.IO.File.WriteAllText(script, "#!/bin/sh\ntouch " + marker + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            Assert.True(API.writeLaunchAPRegister(1, 4, new[] { script, "launch" }));
            API.ProfileData.Profilelevels = 0x21;
            // Setting B4 to this key code makes it take the name "launch" from the register
            // written above.
            API.ProfileData.B4 = new byte[] { 0x0F, 0, 0, 0, 0 };
            Assert.Equal("launch", API.ProfileData.B4_Key_Name);
            int[] launch = null;
            API.SetLaunchAPCallBack(d => launch = d);
            string device = API.DeviceInfo[0].ToString() + API.DeviceInfo[4] + API.DeviceInfo[5];
            int[][] report = { new int[0], new int[0], new int[0], new[] { 3, 0xA5, 0x21, 4 } };

            // The flag is raised only around this one report, and the finally block lowers it even
            // when the assert fails, so no other test can start programs.
            API.LaunchAP_Run = true;
            try { Assert.True(API.RawInput_Vendor_Data(report, device)); }
            finally { API.LaunchAP_Run = false; }
            // The callback receives 2 and 1, the nibbles of 0x21, and then button 4.
            Assert.Equal(new[] { 2, 1, 4 }, launch);
            for (int i = 0; i < 50 && !System.IO.File.Exists(marker); i++)
                Thread.Sleep(100);
            Assert.True(System.IO.File.Exists(marker));
        }

        [Fact]
        public void ProfileFileIsLoadedBackToTheMouse()
        {
            Select();
            Run(() => API.ResetProfles(new byte[] { 2, 1 }), c => API.SetResetDevicePercentageCallBack(p => c(p)));
            Run(() => API.ReadProfile(2), c => API.SetDevicePercentageCallBack(c));
            var p = API.ProfileData;
            p.Profilelevels = 0x20;
            p.ProfileName = "FromFile";
            p.B2 = new byte[] { 2, 0, 0x05, 0, 0 };
            Assert.True(p.SaveProfileToFile());
            // Overwrites row 0 with the factory image, so the read-back values can only come from
            // the saved file.
            API.ProfileTempData.FullData[0].CopyTo(p.FullData[0], 0);

            Run(() => p.LoadProfileToMouse(API.ProfileFolder + "FromFile", true), c => API.SetWriteDevicePercentageCallBack(x => c(x)));
            // Loading must leave PropertyChangedWrite off afterwards, so setters do not write to
            // the mouse.
            Assert.False(p.PropertyChangedWrite);
            Run(() => API.ReadProfile(2), c => API.SetDevicePercentageCallBack(c));
            p.Profilelevels = 0x20;
            Assert.Equal("FromFile", p.ProfileName);
            // B2 holds 0x05, the HID usage for the B key, which is why its key name is B.
            Assert.Equal("B", p.B2_Key_Name);
        }

        [Fact]
        public void DeviceIsFoundAndSelected()
        {
            // No Select here: this test itself runs the listing and selection that Select performs
            // in the other tests.
            Assert.True(API.Set_Device_ID(new[] { "0738" }, new[] { "0C11" }));
            Assert.Equal(new[] { "0738", "12CF" }, API.Get_Device_VID());
            int count = 0;
            var devices = API.ListDevice(ref count);
            output.WriteLine(count.ToString());
            Assert.Equal(1, count);
            Assert.Equal("GalraZo BAT6 Plus Mouse", devices[0][0]);
            API.SetUseDevice(0);
            Assert.Equal("GalraZo BAT6 Plus Mouse", API.ModelName);
            Assert.Equal(134u, API.UseReportLength);
            Assert.Equal(256, API.MacroSize);
            // DeviceInfo[7] carries the same chip name that the boot listing reports for this
            // mouse.
            Assert.Equal("SN32F26x", API.DeviceInfo[7]);
        }
    }
}
