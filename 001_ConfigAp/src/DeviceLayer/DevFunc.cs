/*
 * Maps a product name string to the singleton objects for that product: one factory returns its
 * feature interface, and the other returns its button memory map.
 */
namespace DeviceLayer
{
    public class DevFuncFactory
    {
        /// <summary>
        /// Returns the shared Instance, not a new object, on every call. Any other name, including
        /// null, falls to default and yields null.
        /// </summary>
        public static IDevFunc CreateProduct(string name)
        {
            switch (name)
            {
                // Für jedes neue Gerät muss es einen Eintrag geben
                case "BAT6PLUS": return BAT6PLUSInterface.Instance;
                case "SURF_RGB": return SURF_RGBInterface.Instance;
                default: return null;
            }
        }
    }

    public class MemoryMapFactory
    {
        /// <summary>
        /// Matching is exact and case-sensitive. For example, "BAT6PLUS" gives
        /// BAT6POffset.Instance, but "bat6plus" gives null.
        /// </summary>
        public static IButtonAction CreateProduct(string name)
        {
            switch (name)
            {
                // Für jedes neue Gerät muss es einen Eintrag geben
                case "BAT6PLUS":
                    return BAT6POffset.Instance;
                case "SURF_RGB":
                    return SURF_RGBOffset.Instance;
                default: return null;
            }
        }
    }
}
