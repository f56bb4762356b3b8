using Microsoft.Win32;

namespace Zalvazo.Diagnostics
{
    /// <summary>
    /// String values of the configuration application under HKLM\SOFTWARE\BRIVETIA\ConfigurationApplication
    /// (the key the BAT6 interface keeps its own values beside). A value that can't be read is null;
    /// a write that isn't allowed (no administrator rights) is left out.
    /// </summary>
    public class RegistryService
    {
        public static RegistryService Instance { get; } = new RegistryService();

        public readonly string RegRootPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\BRIVETIA\ConfigurationApplication";

        public string ReadFromRegistry(string name)
        {
            try
            {
                return Registry.GetValue(RegRootPath, name, null) as string;
            }
            catch
            {
                return null;
            }
        }

        public void WriteToRegistry(string name, string val)
        {
            try
            {
                Registry.SetValue(RegRootPath, name, val);
            }
            catch
            {
            }
        }
    }
}
