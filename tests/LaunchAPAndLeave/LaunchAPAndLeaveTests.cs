using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests.LaunchAPAndLeave
{
    public class LaunchAPAndLeaveTests
    {
        /// <summary>Starts LaunchAPAndLeave.exe as a user does (under Mono where this runs on Mono).</summary>
        internal static Process Start()
        {
            var exe = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(LaunchAPAndLeaveTests).Assembly.CodeBase).LocalPath), "LaunchAPAndLeave.exe");
            var host = Process.GetCurrentProcess().MainModule.FileName;
            var info = Path.GetFileNameWithoutExtension(host).StartsWith("mono")
                ? new ProcessStartInfo(host, "\"" + exe + "\"") : new ProcessStartInfo(exe);
            info.UseShellExecute = false;
            return Process.Start(info);
        }

        [Fact]
        public void LeavesAtOnceWhenNoConfigApRuns()
        {
            Assert.Empty(Process.GetProcessesByName("ConfigAp"));
            using (var p = Start())
            {
                Assert.True(p.WaitForExit(30000));
                Assert.Equal(0, p.ExitCode);
            }
        }
    }
}
