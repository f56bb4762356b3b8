using System;
using System.Threading;

namespace Zalvazo.Devices
{
    /// <summary>
    /// Listens to the input reports of one HID interface on a background thread and raises
    /// HidDataReceived for each.
    /// </summary>
    public class RawInputDevice : IDisposable
    {
        private readonly HidDevice m_device;
        private Thread m_thread;

        public RawInputDevice(string linkName)
        {
            m_device = new HidDevice(linkName);
            if (!m_device.Open())
                throw new System.ComponentModel.Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error());
        }

        public event EventHandler<HidDataEventArgs> HidDataReceived;

        public void StartListenInput()
        {
            if (m_thread != null)
                return;
            m_thread = new Thread(Listen);
            m_thread.IsBackground = true;
            m_thread.Start();
        }

        public void Dispose()
        {
            m_device.Close();
        }

        private void Listen()
        {
            byte[] report;
            while ((report = m_device.ReadInputReport()) != null)
            {
                HidDataReceived?.Invoke(this, new HidDataEventArgs(report));
            }
        }
    }
}
