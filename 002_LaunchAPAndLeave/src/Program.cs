/*
 * Finds running processes named ConfigAp and, if any exist, shows the first match's main window,
 * brings it to the foreground and exits; with no match, Main returns without doing anything.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace LaunchAPAndLeave
{
    class Program
    {

        private static nint handle;

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(nint handle);
        [DllImport("User32.dll")]
        private static extern bool IsIconic(nint handle);
        [DllImport("user32.dll")]

        public static extern bool ShowWindowAsync(HandleRef hWnd, int nCmdShow);
        static void Main(string[] args)
        {
            int SW_SHOW = 9;
            Process[] processRunning = Process.GetProcessesByName("ConfigAp");
            if (processRunning.Length > 0)
            {
                // Only the first match is used, and its handle is stored in the static field
                // before the window calls.
                handle = processRunning[0].MainWindowHandle;
                ShowWindowAsync(new HandleRef(null, handle), SW_SHOW);
                SetForegroundWindow(handle);
                Environment.Exit(0);
            }
        }
    }
}
