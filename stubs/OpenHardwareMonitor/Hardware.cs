/*
 * Stand-in for the OpenHardwareMonitor.Hardware library (OpenHardwareMonitorLib, not served by a
 * package registry): only the members ConfigAp's OpenHardwareMonitor wrapper calls. A Computer with
 * CPUEnabled lists one CPU whose temperature sensors are the machine's thermal zones: on Linux
 * /sys/class/thermal/thermal_zone*, on Windows the ACPI thermal zones of WMI (root\WMI,
 * MSAcpi_ThermalZoneTemperature). A machine without either has a CPU without temperature sensors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace OpenHardwareMonitor.Hardware
{
    public enum HardwareType
    {
        CPU
    }

    public enum SensorType
    {
        Temperature
    }

    public interface ISensor
    {
        SensorType SensorType { get; }
        float? Value { get; }
    }

    public interface IHardware
    {
        HardwareType HardwareType { get; }
        IHardware[] SubHardware { get; }
        ISensor[] Sensors { get; }
        void Update();
    }

    public class Computer
    {
        private readonly List<IHardware> m_hardware = new List<IHardware>();

        public bool CPUEnabled { get; set; }

        public IHardware[] Hardware
        {
            get { return m_hardware.ToArray(); }
        }

        public void Open()
        {
            m_hardware.Clear();
            if (CPUEnabled)
                m_hardware.Add(new Cpu());
        }

        public void Close()
        {
            m_hardware.Clear();
        }
    }

    internal class ThermalZone : ISensor
    {
        private readonly string m_path;
        private readonly string m_wmiName;

        public ThermalZone(string path, string wmiName)
        {
            m_path = path;
            m_wmiName = wmiName;
        }

        public SensorType SensorType
        {
            get { return SensorType.Temperature; }
        }

        public float? Value { get; private set; }

        /// <summary>Reads the zone: millidegrees Celsius from sysfs, tenths of kelvin from WMI.</summary>
        public void Update()
        {
            try
            {
                if (m_path != null)
                {
                    Value = int.Parse(File.ReadAllText(m_path).Trim(), CultureInfo.InvariantCulture) / 1000f;
                }
                else
                {
                    using (var zone = new System.Management.ManagementObject(@"root\WMI", "MSAcpi_ThermalZoneTemperature.InstanceName='" + m_wmiName.Replace(@"\", @"\\") + "'", null))
                    {
                        Value = Convert.ToSingle(zone["CurrentTemperature"], CultureInfo.InvariantCulture) / 10f - 273.15f;
                    }
                }
            }
            catch (Exception)
            {
                Value = null;
            }
        }
    }

    internal class Cpu : IHardware
    {
        private const string SYS_THERMAL = "/sys/class/thermal";
        private readonly List<ThermalZone> m_zones = new List<ThermalZone>();

        /// <summary>
        /// The stub takes the CPU's temperature sensors from the thermal zones, whereas
        /// OpenHardwareMonitor reads per-core temperatures from the processor's model-specific
        /// registers through its ring-0 driver on Windows. The sensor count and readings therefore
        /// differ from the library's.
        /// </summary>
        public Cpu()
        {
            if (Directory.Exists(SYS_THERMAL))
            {
                foreach (string zone in Directory.GetDirectories(SYS_THERMAL, "thermal_zone*"))
                    m_zones.Add(new ThermalZone(Path.Combine(zone, "temp"), null));
            }
            else if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                try
                {
                    using (var searcher = new System.Management.ManagementObjectSearcher(@"root\WMI", "SELECT InstanceName FROM MSAcpi_ThermalZoneTemperature"))
                    {
                        foreach (var zone in searcher.Get())
                            m_zones.Add(new ThermalZone(null, (string)zone["InstanceName"]));
                    }
                }
                catch (System.Management.ManagementException)
                {
                    // no ACPI thermal zones (or no rights to read them)
                }
            }
        }

        public HardwareType HardwareType
        {
            get { return HardwareType.CPU; }
        }

        public IHardware[] SubHardware
        {
            get { return new IHardware[0]; }
        }

        public ISensor[] Sensors
        {
            get { return m_zones.ToArray(); }
        }

        public void Update()
        {
            foreach (ThermalZone zone in m_zones)
                zone.Update();
        }
    }
}
