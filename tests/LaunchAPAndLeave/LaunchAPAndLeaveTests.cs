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

        /// <summary>
        /// A process named ConfigAp runs (a copy of sleep under that name): the found branch calls
        /// ShowWindowAsync and SetForegroundWindow, which must resolve in the user32 stand-in, or
        /// the program dies of a missing entry point instead of leaving with 0. Under Mono the
        /// process has no main window handle, so no window is raised here.
        /// </summary>
        [Fact]
        public void FoundConfigApBranchResolvesItsUser32CallsAndLeavesWithZero()
        {
            var dir = Path.Combine(Path.GetTempPath(), "LaunchAPAndLeave-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(dir);
            var app = Path.Combine(dir, "ConfigAp");
            File.Copy("/bin/sleep", app, true);
            using (var running = Process.Start(new ProcessStartInfo(app, "60") { UseShellExecute = false }))
            {
                try
                {
                    for (int i = 0; i < 100 && Process.GetProcessesByName("ConfigAp").Length == 0; i++)
                        System.Threading.Thread.Sleep(50);
                    Assert.NotEmpty(Process.GetProcessesByName("ConfigAp"));
                    using (var p = Start())
                    {
                        Assert.True(p.WaitForExit(30000));
                        Assert.Equal(0, p.ExitCode);
                    }
                    Assert.False(running.HasExited);
                }
                finally
                {
                    running.Kill();
                    running.WaitForExit();
                    Directory.Delete(dir, true);
                }
            }
        }
    }
}
