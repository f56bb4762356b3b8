using System;
using System.IO;
using System.Threading;
using ConfigAp.handle;
using Xunit;

namespace Tests.ConfigAp.Api
{
    /// <summary>
    /// API keeps its state in statics, so every API test class joins this one collection and
    /// starts from a fresh profile image and its own folders.
    /// </summary>
    [CollectionDefinition("API", DisableParallelization = true)]
    public class ApiCollection { }

    public abstract class ApiTestBase : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "apitest-" + Guid.NewGuid().ToString("N"));

        protected ApiTestBase()
        {
            API.ProfileFolder = Folder + "/Profile/";
            API.MacroFolder = Folder + "/Macro/";
            API.MacroCacheFolder = Folder + "/MacroCache/";
            API.UseDevice = "";
            API.SensorID = 0;
            API.ProfileData.PropertyChangedWrite = false;
            API.ProfileData.Profilelevels = 0x60;
            API.ProfileData.FullData = NewImage();
            API.ProfileTempData.FullData = NewImage();
        }

        /// <summary>Six rows of the factory image, long enough for the 26 macro slots.</summary>
        protected static byte[][] NewImage()
        {
            var rows = new byte[6][];
            for (int i = 0; i < 6; i++)
            {
                rows[i] = new byte[API.ProfileMemSize + 26 * API.ProfileMemSize];
                Array.Copy(API.ProfileDefaultData.FullData[i], rows[i], API.ProfileMemSize);
            }
            return rows;
        }

        /// <summary>Selects the listed mouse of vendor 0738 with this product id.</summary>
        protected static void Select(string pid)
        {
            API.Set_Device_ID(new[] { "0738" }, new[] { pid });
            int count = 0;
            API.ListDevice(ref count);
            API.SetUseDevice(0);
        }

        /// <summary>Runs a worker launcher and waits for its 100 % report.</summary>
        protected static void Run(Func<bool> launch, Action<API.ReadDevicePercentageCallBack> register)
        {
            var done = new ManualResetEventSlim();
            register(p => { if (p == 100) done.Set(); });
            Assert.True(launch());
            Assert.True(done.Wait(30000));
            Thread.Sleep(200);
        }

        public virtual void Dispose()
        {
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }
}
