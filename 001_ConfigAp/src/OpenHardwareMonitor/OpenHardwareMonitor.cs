/*
 * Wraps one static Open Hardware Monitor Computer with CPU sensors enabled.
 * initOpenHardwareMonitor must run before GetCPUtemperature. GetCPUtemperature refreshes each CPU
 * device and its sub-devices, then reads their temperature sensors. CloseOpenHardwareMonitor
 * releases the shared instance.
 */
using OpenHardwareMonitor.Hardware;

namespace OpenHardwareMonitor
{
    public class OpenHardwareMonitor
    {
        private static Computer CP = new Computer();

        public static void initOpenHardwareMonitor()
        {
            CP.CPUEnabled = true;
            CP.Open();
        }

        public static void CloseOpenHardwareMonitor()
        {
            CP.Close();
        }

        public static double GetCPUtemperature()
        {
            double _sti = 0;
            
            foreach (IHardware _hd in CP.Hardware)
            {
                _hd.Update();

                if (_hd.HardwareType == HardwareType.CPU)
                {
                    _hd.Update();

                    foreach (IHardware _h in _hd.SubHardware)
                        _h.Update();

                    foreach (ISensor _temp in _hd.Sensors)
                    {
                        if (_temp.SensorType == SensorType.Temperature)
                        {
                            // Each temperature sensor overwrites the result, so the last one found
                            // across all CPUs wins. A sensor without a value gives 0, and 0 is
                            // also returned when there is no CPU or no temperature sensor.
                            _sti = _temp.Value.HasValue ? _temp.Value.Value : 0.0f;
                        }
                    }
                }
            }

            return _sti;
        }
    }
}
