/*
 * Static lookup tables give each supported device's product code and hardware ID parts, keyed by
 * device name. Every dictionary is filled from the same two ProdList entries, so a name found in
 * one table is found in all of them.
 */
using System.Collections.Generic;
namespace DeviceLayer
{
    public static class ProdClass
    {
        /// <summary>
        /// Unassigned until some caller sets it, so it starts as null.
        /// </summary>
        public static string ActiveDev;
        /// <summary>
        /// These names are string literals, unlike the dictionary keys, which come from the
        /// ProdList entries.
        /// </summary>
        public static List<string> PlugInProd = new()
        {
            "X52",
            "X52 Pro"
        };
        /// <summary>
        /// If both ProdList names were equal, the second Add would throw and the class could not be
        /// initialised. Indexing with an unknown name throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<string, int> Product = new()
        {
            { ProdList.X52.Name, ProdList.X52.Product},
            { ProdList.X52Pro.Name, ProdList.X52Pro.Product},
        };
        public static readonly Dictionary<string, int> Pid = new()
        {
            { ProdList.X52.Name, ProdList.X52.HardwareID.Pid },
            { ProdList.X52Pro.Name, ProdList.X52Pro.HardwareID.Pid },
        };
        public static readonly Dictionary<string, int> Vid = new()
        {
            { ProdList.X52.Name, ProdList.X52.HardwareID.Vid },
            { ProdList.X52Pro.Name, ProdList.X52Pro.HardwareID.Vid },
        };
        public static readonly Dictionary<string, int> InterfaceMi = new()
        {
            { ProdList.X52.Name, ProdList.X52.HardwareID.InterfaceMi },
            { ProdList.X52Pro.Name, ProdList.X52Pro.HardwareID.InterfaceMi }
        };
        public static readonly Dictionary<string, int> Col = new()
        {
            { ProdList.X52.Name, ProdList.X52.HardwareID.Col },
            { ProdList.X52Pro.Name, ProdList.X52Pro.HardwareID.Col }
        };
        /// <summary>
        /// Detection tables take the OtherMi and OtherCol values, not InterfaceMi and Col.
        /// </summary>
        public static readonly Dictionary<string, int> DetectionMi = new()
        {
            { ProdList.X52.Name, ProdList.X52.HardwareID.OtherMi},
            { ProdList.X52Pro.Name, ProdList.X52Pro.HardwareID.OtherMi}
        };
        public static readonly Dictionary<string, int> DetectionCol = new()
        {
            { ProdList.X52.Name, ProdList.X52.HardwareID.OtherCol },
            { ProdList.X52Pro.Name, ProdList.X52Pro.HardwareID.OtherCol}
        };
    }

}
