/*
 * Holds process-wide state for the active and plugged-in products. Also holds read-only lookup
 * tables keyed by product name, which give each product's index, USB vendor and product IDs, and
 * interface and collection numbers.
 */
namespace DeviceLayer
{
    using System.Collections.Generic;

    public static class ProdClass
    {
        /// <summary>
        /// An empty string means no active device. Any code can reassign it, because it is a public
        /// static field.
        /// </summary>
        public static string ActiveDev = "";
        /// <summary>
        /// List&lt;T&gt; has no built-in locking, so access from several threads needs outside
        /// synchronization.
        /// </summary>
        public static List<string> PlugInProd = new List<string>();

        /// <summary>
        /// Several names can share one index. For example, "_STRIKE6" and "STRIKE6" both map to 1.
        /// </summary>
        public static readonly Dictionary<string, int> Product = new Dictionary<string, int>
        {
            {"SURF_RGB", 0}, {"DWS", 0}, {"BAT6PLUS", 0}, {"_STRIKE6", 1}, {"STRIKE6", 1}, {"MAD4", 2}
        };
        public static readonly Dictionary<string, int> Pid = new Dictionary<string, int>
        {
            {"SURF_RGB", 0xF01}, {"DWS", 0xC09}, {"_STRIKE6", 1}, { "STRIKE6", 0xA08 }, { "MAD4", 0x161F }, {"BAT6PLUS", 0xC11}
        };
        public static readonly Dictionary<string, int> Vid = new Dictionary<string, int>
        {
            {"SURF_RGB", 0x738}, {"DWS", 0x738}, {"_STRIKE6", 0x2442 }, {"STRIKE6", 0x738}, { "MAD4", 0xC76 }, {"BAT6PLUS", 0x738}
        };
        public static readonly Dictionary<string, int> InterfaceMi = new Dictionary<string, int>
        {
            {"SURF_RGB", 1}, {"DWS", 1}, { "_STRIKE6", 1 }, {"STRIKE6", 0}, { "MAD4", 3 }, {"BAT6PLUS", 3}
        };
        public static readonly Dictionary<string, int> Col = new Dictionary<string, int>
        {
            {"SURF_RGB", 0x00 }, {"DWS", 0x03 }, { "_STRIKE6", 0x05 }, { "STRIKE6", 0xFFFF }, { "MAD4", 0xFFFF }, {"BAT6PLUS", 0x01}
        };
        /// <summary>
        /// This table holds the same value as InterfaceMi for every key, just as DetectionCol
        /// matches Col. Editing one table leaves its twin unchanged.
        /// </summary>
        public static readonly Dictionary<string, int> DetectionMi = new Dictionary<string, int>
        {
            {"SURF_RGB", 1}, {"DWS", 1}, {"_STRIKE6", 1}, {"STRIKE6", 0}, {"MAD4", 3}, {"BAT6PLUS", 3}
        };
        public static readonly Dictionary<string, int> DetectionCol = new Dictionary<string, int>()
        {
            {"SURF_RGB", 0x00}, {"DWS", 0x03}, { "_STRIKE6", 0x05 }, {"STRIKE6", 0xFFFF}, {"MAD4", 0xFFFF}, {"BAT6PLUS", 0x01}
        };
    }
}
