/*
 * Recognises a second device from vendor 0x0738 by product 0x0F01 on interface 1. It registers
 * with the base class using five profile slots, five programmable sections and all sensors. It
 * sends no reports of its own: reset packets and sensor settings return null, and the installed
 * sensor is always reported as all sensors. A small service class sends device matching through
 * the shared Instance.
 */
using System;
using System.Collections.Generic;

using DeviceLayer;
using Zalvazo.Devices;
using Zalvazo.RATPro;

namespace GalraZo
{
    public class SURF_RGB : RatProInterface
    {
        private const int PID = 0x0F01;
        private const int VID = 0x0738;

        private const int InterfaceMi = 0x01;
        private const int Col = 0;


        public const int PROGRAMMABLE_SECTION_COUNT = 5;
        public const int NUMBER_OF_PROFILE_SLOTS = 5;

        public const string DEVICE_NAME = "SURF_RGB";

        /// <summary>
        /// These hold the same GUID values as the MouseBAT6_Plus fields of the same names and are
        /// passed to the base constructor.
        /// </summary>
        public static readonly Guid BAT6PLUS_BALIAS = new Guid("19070F78-0C9F-4F1B-ACF5-59430B3B306D");
        public static readonly Guid BAT6PLUS_ALIAS = new Guid("83707F8B-5673-4604-A6AD-764FB3A2725E");
        public static SURF_RGB Instance = new SURF_RGB();

        public SURF_RGB(): base(NUMBER_OF_PROFILE_SLOTS, PROGRAMMABLE_SECTION_COUNT, BAT6PLUS_ALIAS, BAT6PLUS_BALIAS)
        {
            Sensor = SupportedSensors.ALL_SENSORS;

            AddSupportedSensor(Sensor);
        }

        public override bool IsDeviceValid(Device value)
        {
            foreach (KeyValuePair<string, int> product in DeviceLayer.ProdClass.Product)
            {
                // Unlike MouseBAT6_Plus, no interface column is checked; an empty
                // ProdClass.Product still gives false.
                if (value.Vid == VID & value.Pid == PID & value.Interface == InterfaceMi  )
                {
                    return true;
                }
            }
            return false;
        }

        protected override List<byte[]> BuildSettingResetPackets(RatProInterface.SupportedSensors resetSensor)
        {
            return null;
        }

        public override ISensorSettings GetSensorSettings(RatProInterface.SupportedSensors sensor)
        {
            return null;
        }

        protected override RatProInterface.SupportedSensors GetInstalledSensor(ProfileDevice device)
        {
            return SupportedSensors.ALL_SENSORS;
        }
    }

    public class ProfiledDeviceHardwareServiceSURF : ProfiledDeviceHardwareService
    {
        public override bool IsDeviceValid(Device device)
        {
            return SURF_RGB.Instance.IsDeviceValid(device);
        }
    }
}
