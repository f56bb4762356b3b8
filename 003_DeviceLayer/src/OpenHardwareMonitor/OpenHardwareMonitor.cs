/*
 * The init and close methods do nothing, and GetCPUtemperature returns whatever
 * CPU.GetTemperature() reports, unchanged.
 */
using System.Windows.Forms;
using OpenHardwareMonitor.Hardware;

namespace OpenHardwareMonitor
{
    public class OpenHardwareMonitor
    {
        public static void initOpenHardwareMonitor()
        {
        }
        public static void CloseOpenHardwareMonitor()
        {
        }
        public static double GetCPUtemperature()
        {
            double dCPUendTemp;
            dCPUendTemp = CPU.GetTemperature();

            return dCPUendTemp;
        }
    }

   }
