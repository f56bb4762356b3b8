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

        readonly ITestOutputHelper output;

        public DeviceTests(ITestOutputHelper output)
        {
            this.output = output;
            StandIn_Plug("BAT6PLUS,DWS");
        }

        public override void Dispose()
        {
            StandIn_Plug("");
            API.UseDevice = "";
            base.Dispose();
        }

        void Select()
        {
            API.Set_Device_ID(new[] { "0738" }, new[] { "0C11" });
            int count = 0;
            API.ListDevice(ref count);
            API.SetUseDevice(0);
        }

        /// <summary>Runs a worker launcher and waits for its 100 % report.</summary>
        static void Run(System.Func<bool> launch, System.Action<API.ReadDevicePercentageCallBack> register)
        {
            var done = new ManualResetEventSlim();
            register(p => { if (p == 100) done.Set(); });
            Assert.True(launch());
            Assert.True(done.Wait(30000));
            Thread.Sleep(200);
        }

        [Fact]
        public void MemoryIsWrittenAndReadBack()
        {
            Select();
            byte value = 0;
            Assert.True(API.WriteMemData(0x93, 0x37));
            Assert.True(API.ReadMemData(0x93, ref value));
            Assert.Equal(0x37, value);
            Assert.True(API.SendCommand(new byte[] { API.ReportID, 0xC4, 0x00 }));
            Assert.True(API.GetCommand(out byte[] reply));
            Assert.Equal(134, reply.Length);
        }

        [Fact]
        public void ProfilesAreResetWrittenAndReadBack()
        {
            Select();
            Run(() => API.ResetProfles(new byte[] { 2, 1 }), c => API.SetResetDevicePercentageCallBack(p => c(p)));
            Run(() => API.ReadProfile(2), c => API.SetDevicePercentageCallBack(c));
            Assert.Equal(new byte[] { 2, 0 }, API.ProfileData.ProfileLevels);
            Assert.Equal(API.ProfileDefaultData.FullData[1].Take(API.ProfileMemSize), API.ProfileData.FullData[1].Take(API.ProfileMemSize));
            Assert.Equal("Profile2", API.ProfileData.ProfileAllName[1]);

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
            Assert.Equal(1, API.ProfileData.ProfileNum);
            API.ProfileData.Profilelevels = 0x20;
            Assert.Equal(50, API.ProfileData.DPI2X);
        }

        [Fact]
        public void DeviceIsFoundAndSelected()
        {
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
            Assert.Equal("SN32F26x", API.DeviceInfo[7]);
        }
    }
}
