/*
 * Runs the device layer against mice attached through StandIn_Plug. Each test plugs one or more
 * products and starts a RatProInterface so that it finds its HidDevice. It then works through
 * feature reports and byte reads, and stops the interface in a finally block. Interfaces are
 * process-wide singletons or fresh instances, so each Start must be paired with a Stop before the
 * next test plugs other mice. Covered areas are device discovery by interfaces and hardware
 * services, profile slots, names and blocks, BAT6 macros and button mapping, writes of lighting,
 * DPI and shortcuts checked byte by byte, firmware queries, and PMW3385 settings resets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DeviceLayer;
using GalraZo;
using Xunit;
using Zalvazo.Devices;
using Zalvazo.RATPro;

namespace Tests.ConfigAp.DeviceLayer
{
    /// <summary>The stand-in's mice are shared by the whole process: these tests run alone.</summary>
    [CollectionDefinition("Mouse stand-in", DisableParallelization = true)]
    public class MouseStandInCollection
    {
    }

    /// <summary>
    /// The device layer's jobs, run against the simulated mice of the native stand-in (stubs/native).
    /// </summary>
    [Collection("Mouse stand-in")]
    public class DeviceLayerTests
    {
        /// <summary>
        /// Plugs the mice whose product names are listed, separated by commas, and the tests expect
        /// the number plugged as the return value.
        /// </summary>
        [DllImport("hid.dll")] static extern int StandIn_Plug(string keys);

        /// <summary>
        /// Plugs one mouse, starts the interface, and fails at once unless a device was found;
        /// callers must Stop the returned interface.
        /// </summary>
        static T Started<T>(string mouse, T iface) where T : RatProInterface
        {
            Assert.Equal(1, StandIn_Plug(mouse));
            iface.Start();
            Assert.NotNull(iface.ProfileDevice);
            return iface;
        }

        /// <summary>
        /// Each row holds the product to plug, a case name, a factory for the interface, and the
        /// full type name of the hardware service that should list that mouse. BAT6PLUS and
        /// SURF_RGB each appear twice, once per interface family.
        /// </summary>
        public static IEnumerable<object[]> Interfaces()
        {
            yield return new object[] { "DWS", "DWSInterface", (Func<RatProInterface>)(() => DWSInterface.Instance), "DeviceLayer.DWSProfiledDeviceHardwareService" };
            yield return new object[] { "SURF_RGB", "SURF_RGBInterface", (Func<RatProInterface>)(() => SURF_RGBInterface.Instance), "DeviceLayer.SURF_RGBProfiledDeviceHardwareService" };
            yield return new object[] { "BAT6PLUS", "BAT6PLUSInterface", (Func<RatProInterface>)(() => BAT6PLUSInterface.Instance), "DeviceLayer.BAT6PLUSProfiledDeviceHardwareService" };
            yield return new object[] { "BAT6PLUS", "MouseBAT6_Plus", (Func<RatProInterface>)(() => MouseBAT6_Plus.Instance), "GalraZo.ProfiledDeviceHardwareServiceBAT6" };
            yield return new object[] { "SURF_RGB", "GalraZo.SURF_RGB", (Func<RatProInterface>)(() => GalraZo.SURF_RGB.Instance), "GalraZo.ProfiledDeviceHardwareServiceSURF" };
        }

        [Theory]
        [MemberData(nameof(Interfaces))]
        public void PluggedMouseIsFoundByItsInterfaceAndHardwareServiceAndReleasedOnStop(string mouse, string name, Func<RatProInterface> iface, string service)
        {
            RatProInterface device = Started(mouse, iface());
            try
            {
                // The link name must contain the lower-case pid_ text of the product plugged.
                Assert.Contains(new Dictionary<string, string> { { "SURF_RGB", "pid_0f01" }, { "DWS", "pid_0c09" }, { "BAT6PLUS", "pid_0c11" } }[mouse], device.ProfileDevice.LinkName);
                // The service type is looked up by name in DWSInterface's assembly, and the true
                // argument lets Activator use a non-public parameterless constructor.
                var hardware = (ProfiledDeviceHardwareService)Activator.CreateInstance(typeof(DWSInterface).Assembly.GetType(service, true), true);
                hardware.Initialize();
                Assert.Equal(ProfiledDeviceHardwareService.State.Ready, hardware.CurrentState);
                // The service's arrived devices are matched to the interface's device by a
                // CustomId equal to the link name.
                Assert.Contains(hardware.GetArrivedDeviceList(), d => d.CustomId == device.ProfileDevice.LinkName);
                hardware.Uninitialize();
                hardware.Dispose();
            }
            finally
            {
                device.Stop();
            }
            // Stop releases the device, leaving ProfileDevice null.
            Assert.Null(device.ProfileDevice);
        }

        [Fact]
        public void WithDwsAndBAT6PLUSPluggedEachInterfaceHoldsItsOwnMouse()
        {
            // With two mice plugged, each interface and the BAT6PLUS service must keep to their
            // own PID: 0x0C11 for BAT6PLUS and 0x0C09 for DWS.
            Assert.Equal(2, StandIn_Plug("DWS,BAT6PLUS"));
            BAT6PLUSInterface.Instance.Start();
            var hardware = (ProfiledDeviceHardwareService)Activator.CreateInstance(typeof(DWSInterface).Assembly.GetType("DeviceLayer.BAT6PLUSProfiledDeviceHardwareService", true), true);
            hardware.Initialize();
            DWSInterface.Instance.Start();
            try
            {
                Assert.Equal(0x0C11, BAT6PLUSInterface.Instance.ProfileDevice.Pid);
                Assert.NotEmpty(hardware.GetArrivedDeviceList());
                Assert.All(hardware.GetArrivedDeviceList(), d => Assert.Contains("pid_0c11", d.CustomId));
                Assert.Equal(0x0C09, DWSInterface.Instance.ProfileDevice.Pid);
            }
            finally
            {
                hardware.Uninitialize();
                hardware.Dispose();
                DWSInterface.Instance.Stop();
                BAT6PLUSInterface.Instance.Stop();
            }
        }

        [Fact]
        public void EepromRefreshRightAfterStartWritesTheSlot()
        {
            // The factory's BAT6PLUS product is also a RatProInterface, so the same object is
            // started, written through and stopped.
            IDevFunc func = DevFuncFactory.CreateProduct("BAT6PLUS");
            RatProInterface bat6 = Started("BAT6PLUS", (RatProInterface)func);
            try
            {
                func.WriteAllConfigDataToDevice(1);
                // Writing all configuration to slot 1 straight after Start must leave feature
                // report 0x0C starting with these four bytes.
                Assert.Equal(new byte[] { 0x0C, 0xB0, 0x05, 0x01 }, bat6.ProfileDevice.GetFeature(0x0C).Take(4));
            }
            finally
            {
                bat6.Stop();
            }
        }

        [Fact]
        public void UnpluggedMouseIsReleasedAndAnotherProductIsNotTaken()
        {
            // A fresh DWSInterface claims the SURF_RGB mouse.
            DWSInterface dws = Started("SURF_RGB", new DWSInterface());
            try
            {
                // Replacing the plugged mice with a MAD4 and refreshing the Enumerator makes the
                // interface drop its device rather than take the other product.
                StandIn_Plug("MAD4");
                Enumerator.Instance.Refresh();
                Assert.Null(dws.ProfileDevice);
            }
            finally
            {
                dws.Stop();
            }
        }

        // GetCurrentSlot and ResetProfileDefault name System.Windows.MessageBox (can't run under Mono):
        // the slot is read with the same 0C DD 10 00 query, the reset goes through SetProfileDef.
        static int CurrentSlot(DWSInterface dws)
        {
            // Reads offset 0x10 of slot 0 and returns the low four bits of answer byte 4 as the
            // current slot.
            Assert.True(dws.ReadProfileOffsetData(0x00, 0x10, out byte[] answer));
            return answer[4] & 0x0F;
        }

        [Fact]
        public void CurrentSlotIsSetSwitchedAndProfilesResetAndCleared()
        {
            DWSInterface dws = Started("SURF_RGB", DWSInterface.Instance);
            SURF_RGBInterface surf = SURF_RGBInterface.Instance;
            surf.Start();
            try
            {
                // A freshly plugged mouse reports slot 0. Both SetProfileNumber and SURF_RGB's
                // SwitchProfile change the slot this query reads.
                Assert.Equal(0, CurrentSlot(dws));
                Assert.True(dws.SetProfileNumber(2));
                Assert.Equal(2, CurrentSlot(dws));
                surf.SwitchProfile(3);
                Assert.Equal(3, CurrentSlot(dws));

                Assert.True(dws.SetProfileName(1, "Keep"));
                // SetProfileDef on slot 1 empties the name just written there.
                surf.SetProfileDef(1);
                Assert.Equal("", dws.GetProfileName(1));

                Assert.True(dws.SetProfileName(2, "Gone"));
                // The test expects ClearProfile(3) to empty the name stored with
                // SetProfileName(2).
                Assert.True(dws.ClearProfile(3));
                Assert.Equal("", dws.GetProfileName(2));
            }
            finally
            {
                surf.Stop();
                dws.Stop();
            }
        }

        [Fact]
        public void ProfileNameIsWrittenAndReadBack()
        {
            DWSInterface dws = Started("SURF_RGB", DWSInterface.Instance);
            try
            {
                Assert.True(dws.SetProfileName(2, "Sniper"));
                Assert.Equal("Sniper", dws.GetProfileName(2));
                // A 26-character name reads back as its first 23 characters, and a slot with no
                // name reads as an empty string.
                Assert.True(dws.SetProfileName(1, "Sniper rifle long range 25"));
                Assert.Equal("Sniper rifle long range", dws.GetProfileName(1));
                Assert.Equal("", dws.GetProfileName(3));
            }
            finally
            {
                dws.Stop();
            }
        }

        [Fact]
        public void ProfileBlocksAndSingleOffsetsAreWrittenAndReadBack()
        {
            // 542 bytes of a repeating pattern (i*7 kept to a byte), so a shifted or partial block
            // would not compare equal.
            byte[] block = Enumerable.Range(0, 542).Select(i => (byte)(i * 7)).ToArray();
            DWSInterface writer = Started("DWS", new DWSInterface());
            // A second interface started on the same mouse reads what the first wrote, so the data
            // is checked on the device and not in the writer object.
            DWSInterface reader = new DWSInterface();
            reader.Start();
            try
            {
                Assert.True(writer.SetProfileData(1, block));
                Assert.Equal(block, reader.GetProfileData(1));

                Assert.True(writer.WriteProfileOffsetData(2, 0x35, new byte[] { 0x01, 0x02, 0x03 }));
                Assert.True(reader.ReadProfileOffsetData(2, 0x35, out byte[] data));
                // The offset answer carries four bytes before the data written.
                Assert.Equal(new byte[] { 0x01, 0x02, 0x03 }, data.Skip(4).Take(3));
            }
            finally
            {
                reader.Stop();
                writer.Stop();
            }
        }

        [Fact]
        public void BAT6MacroGoesToRawBytesToTheMouseAndBackAndIsMappedToAButton()
        {
            var macro = new MacroData_BAT6_Plus { ExeMethod = MacroData_BAT6_Plus.ExecutionMethod_T.Repeat, LoopTimes = 3 };
            macro.AddMarcoContent(new MacroData_BAT6_Plus.MacroContent_T { ContentType = MacroData_BAT6_Plus.MacroContent_T.ContentType_T.Content, CodeType = MacroData_BAT6_Plus.MacroContent_T.CodeType_T.Keyboard, Code = 0x1E, DelayTime = 300 });
            macro.AddMarcoContent(new MacroData_BAT6_Plus.MacroContent_T { ContentType = MacroData_BAT6_Plus.MacroContent_T.ContentType_T.Content, CodeType = MacroData_BAT6_Plus.MacroContent_T.CodeType_T.Keyboard, Code = 0x9E, DelayTime = 20 });

            MouseBAT6_Plus bat6 = Started("BAT6PLUS", MouseBAT6_Plus.Instance);
            try
            {
                bat6.WriteMacroData(4, macro);
                byte[] raw = new byte[258];
                // A 258-byte buffer is passed in for ReadMacroData to fill.
                Assert.True(bat6.ReadMacroData(4, ref raw));
                var read = new MacroData_BAT6_Plus();
                Assert.True(read.ParseData(raw));
                // The round trip is judged by the JSON of the written macro and the parsed one.
                Assert.Equal(macro.GetJson(), read.GetJson());

                // Mapping macro 4 to a button must write 4 at address 0x0245 and 6 at 0x0244.
                bat6.SetMacroToBtnFunc(4);
                byte mapped = 0;
                Assert.True(bat6.ReadByte(0x0245, ref mapped));
                Assert.Equal(4, mapped);
                Assert.True(bat6.ReadByte(0x0244, ref mapped));
                Assert.Equal(6, mapped);
            }
            finally
            {
                bat6.Stop();
            }
        }

        [Fact]
        public void FixedColourDpiShortcutsAndSpectrumReachTheActiveProductsMouse()
        {
            SURF_RGBInterface surf = Started("SURF_RGB", SURF_RGBInterface.Instance);
            try
            {
                surf.FixColor(0x80, 1, 2, 3, 4, 5, 6);
                // FixColor's seven arguments appear unchanged from byte 9 of feature report 9,
                // after the report ID and eight zero bytes.
                Assert.Equal(new byte[] { 9, 0, 0, 0, 0, 0, 0, 0, 0, 0x80, 1, 2, 3, 4, 5, 6, 0 }, surf.ProfileDevice.GetFeature(9).Take(17));
            }
            finally
            {
                surf.Stop();
            }

            // The second half writes buttons, DPI and lighting through the factory products and
            // checks the 128 bytes from 0x100 against an expected image.
            IDevFunc func = DevFuncFactory.CreateProduct("BAT6PLUS");
            IButtonAction map = MemoryMapFactory.CreateProduct("BAT6PLUS");
            MouseBAT6_Plus bat6 = Started("BAT6PLUS", MouseBAT6_Plus.Instance);
            ((RatProInterface)func).Start();
            try
            {
                // as Apply builds them: buttons, then DPI 1-4 and the stage after them, then lighting
                var buttons = map.Button.ToDictionary(b => b, b => BitConverter.ToString(map.BtnDefAct[b + "Def"]));
                // DPI n is written as n*4, 03 twice, and each part is later parsed as hex, so DPI
                // 2 gives 8,3,8,3 and DPI 3's "12" gives 0x12. The stage count is written as 02.
                var dpi = Enumerable.Range(1, 4).ToDictionary(i => map.DPIAddr["DPI" + i].ToString(), i => i * 4 + " 03 " + i * 4 + " 03");
                dpi[map.DPIAddr["SelStages"].ToString()] = "02";
                var mem = (IMemoryAddr)map;
                var light = new Dictionary<string, string> { { map.SpectAddr["LightingMode"].ToString(), "02" }, { mem.Led_TimeStepLB.ToString(), "14 00" }, { mem.Led_ColorRed.ToString(), "11" }, { mem.Led_ColorGreen.ToString(), "22" }, { mem.Led_ColorBlue.ToString(), "33" } };
                // The expected image starts from what the mouse holds now, so every byte that no
                // write touches must keep its value.
                byte[] expected = ReadBytes(bat6, 0x100, 128);
                foreach (var item in buttons.Select(b => new KeyValuePair<string, string>(map.BtnAddr[b.Key].ToString(), b.Value)).Concat(dpi).Concat(light))
                {
                    // Splitting on both space and dash takes these strings and
                    // BitConverter.ToString's dash-separated hex alike, and each part goes to the
                    // item's decimal address plus its position.
                    string[] bytes = item.Value.Split(' ', '-');
                    for (int i = 0; i < bytes.Length; i++)
                        expected[int.Parse(item.Key) + i] = Convert.ToByte(bytes[i], 16);
                }

                // Shortcuts are passed keyed by button name together with the button list and
                // address map, while the DPI and lighting dictionaries are keyed by decimal
                // address text.
                func.WriteShortcutsToDevice(buttons, map.Button, map.BtnAddr, 1);
                func.WriteDPIToDevice(dpi, 1);
                func.WriteSpectrumToDevice(light, 1);
                Assert.Equal(expected, ReadBytes(bat6, 0x100, 128));
            }
            finally
            {
                ((RatProInterface)func).Stop();
                bat6.Stop();
            }
        }

        /// <summary>
        /// Reads count bytes one at a time from consecutive addresses and fails the test on any
        /// byte that cannot be read.
        /// </summary>
        static byte[] ReadBytes(MouseBAT6_Plus mouse, int address, int count)
        {
            byte[] bytes = new byte[count];
            for (int i = 0; i < count; i++)
                Assert.True(mouse.ReadByte((ushort)(address + i), ref bytes[i]));
            return bytes;
        }

        [Fact]
        public void FirmwareVersionIsReadAndApModeEntered()
        {
            DWSInterface dws = Started("SURF_RGB", DWSInterface.Instance);
            try
            {
                // The SURF_RGB mouse plugged here reports firmware version 0x12.
                Assert.Equal(0x12, dws.GetFirmwareVersion());
                Assert.True(dws.EnableFirmwareApMode());
            }
            finally
            {
                dws.Stop();
            }
        }

        /// <summary>
        /// A minimal ICommonSetting in which Recorded starts at -1 and takes Value when RecordValue
        /// runs.
        /// </summary>
        class CommonSetting : ICommonSetting
        {
            public int HidId { get; set; }
            public int Value { get; set; }
            public int Default { get; set; }
            public int Recorded = -1;
            public void RecordValue() { Recorded = Value; }
        }

        [Fact]
        public void PMW3385GlobalSettingsResetSendsTheResetPacketForMarkedSettings()
        {
            SURF_RGBInterface surf = Started("SURF_RGB", SURF_RGBInterface.Instance);
            try
            {
                HidDevice hid = surf.ProfileDevice;
                ISensorSettings settings = surf.GetSensorSettings(RatProInterface.SupportedSensors.PMW3385);
                Assert.Equal(RatProInterface.SupportedSensors.PMW3385, settings.SensorId);
                // Setting 8 has value 7 and default 1, so after a marked reset its saved global
                // value must fall back to 1.
                var setting = new CommonSetting { HidId = 8, Value = 7, Default = 1 };
                settings.AddCommonSetting(setting);

                // unmarked: the validity flags of the last answer (register FF = 02) hold bit 9 only
                Assert.Equal(0, hid.SetFeature(new byte[] { 0x00, 0xC5, 0x00, 0xFF, 0x02 }));
                settings.ResetGlobalSettings(hid);
                // Register FF still reads 02 because no reset packet went out.
                Assert.Equal(0x02, ReadRegister(hid, 0xFF));

                // marked (bit 8 = byte 5, bit 0): the reset packet 00 C5 00 FF goes out
                Assert.Equal(0, hid.SetFeature(new byte[] { 0x00, 0xC5, 0x00, 0xFF, 0x01 }));
                settings.ResetGlobalSettings(hid);
                // The reset packet clears register FF.
                Assert.Equal(0x00, ReadRegister(hid, 0xFF));
                // after the reset the flags no longer mark setting 8, so it takes its default
                Assert.Equal(1, ((SensorSettingsBase)settings).SavedGlobalSettings[8]);
            }
            finally
            {
                surf.Stop();
            }
        }

        /// <summary>
        /// Queries a register through feature report 0x0C and returns answer byte 5. Before that it
        /// checks that the answer echoes the query with B0 in place of 0C.
        /// </summary>
        static int ReadRegister(HidDevice hid, byte register)
        {
            Assert.Equal(0, hid.SetFeature(new byte[] { 0x0C, 0xC5, 0x01, register }));
            byte[] answer = hid.GetFeature(0x0C);
            Assert.Equal(new byte[] { 0xB0, 0xC5, 0x01, register }, answer.Take(4));
            return answer[5];
        }
    }
}
