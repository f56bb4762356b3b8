/*
 * Maps between key names and KeyIndex values through a single read-only table, KeyTable.
 * nameToIndex finds the first entry with a given name and, if asked, a given label. indexToName
 * gathers every name of an index, and only hands them back when a profile name is given.
 * ZalvazoDPIKeyMap turns a DPI reading such as 150 into the names behind DevDPI_1500 through
 * indexToName.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ConfigAp
{
    /// <summary>
    /// Names of the keys of a profile that the hardware service raises events for, and the index
    /// of each. ReceiveHIDData turns a code the mouse reports into an index and asks for the key
    /// names behind it; the DPI report picks a DevDPI_ index from the DPI it reads.
    /// </summary>
    public static class k_MacroKeyDef
    {
        /// <summary>
        /// Other serves as a wildcard label for nameToIndex, and is also the type reported when no
        /// key is found.
        /// </summary>
        public enum KeyLabel
        {
            Mouse,
            Macro,
            DPI,
            Report,
            Other
        }

        /// <summary>
        /// Values count up from 0: IndexGearUp is 1, DevDPI_1000 is 10 and DevDPI_3750 is 21.
        /// IndexNone has no entry in the table, so it has no names.
        /// </summary>
        public enum KeyIndex
        {
            IndexNone = 0,
            IndexGearUp,
            IndexGearDown,
            IndexForwardTilt,
            IndexBackwardTilt,
            IndexFPSMacroStart,
            IndexFPSMacro,
            IndexFPSMacroEnd,
            IndexReport_Config,
            IndexReport_Delete,
            DevDPI_1000,
            DevDPI_1250,
            DevDPI_1500,
            DevDPI_1750,
            DevDPI_2000,
            DevDPI_2250,
            DevDPI_2500,
            DevDPI_2750,
            DevDPI_3000,
            DevDPI_3250,
            DevDPI_3500,
            DevDPI_3750
        }

        /// <summary>
        /// One table row, pairing a name with the index and label it stands for.
        /// </summary>
        private class KeyDef
        {
            public KeyIndex Index;
            public string Name;
            public KeyLabel Label;
            public KeyDef(KeyIndex index, string name, KeyLabel label)
            {
                Index = index;
                Name = name;
                Label = label;
            }
        }

        // one key can stand under several names (the button and the function it raises)
        private static readonly List<KeyDef> KeyTable = new List<KeyDef>
        {
            new KeyDef(KeyIndex.IndexGearUp, "Gear_Up", KeyLabel.Mouse),
            new KeyDef(KeyIndex.IndexGearUp, "GearUp", KeyLabel.Mouse),
            new KeyDef(KeyIndex.IndexGearDown, "Gear_Down", KeyLabel.Mouse),
            new KeyDef(KeyIndex.IndexGearDown, "GearDown", KeyLabel.Mouse),
            new KeyDef(KeyIndex.IndexForwardTilt, "ForwardTilt", KeyLabel.Mouse),
            new KeyDef(KeyIndex.IndexBackwardTilt, "BackwardTilt", KeyLabel.Mouse),
            new KeyDef(KeyIndex.IndexFPSMacroStart, "FPS_Macro_Start", KeyLabel.Macro),
            new KeyDef(KeyIndex.IndexFPSMacro, "FPS_Macro", KeyLabel.Macro),
            new KeyDef(KeyIndex.IndexFPSMacroEnd, "FPS_Macro_End", KeyLabel.Macro),
            new KeyDef(KeyIndex.IndexReport_Config, "Report_Config", KeyLabel.Report),
            new KeyDef(KeyIndex.IndexReport_Delete, "Report_Delete", KeyLabel.Report),
            new KeyDef(KeyIndex.DevDPI_1000, "DPI_1000", KeyLabel.DPI),
            new KeyDef(KeyIndex.DevDPI_1250, "DPI_1250", KeyLabel.DPI),
            new KeyDef(KeyIndex.DevDPI_1500, "DPI_1500", KeyLabel.DPI),
            new KeyDef(KeyIndex.DevDPI_1750, "DPI_1750", KeyLabel.DPI),
            new KeyDef(KeyIndex.DevDPI_2000, "DPI_2000", KeyLabel.DPI),
            new KeyDef(KeyIndex.DevDPI_2250, "DPI_2250", KeyLabel.DPI),
            new KeyDef(KeyIndex.DevDPI_2500, "DPI_2500", KeyLabel.DPI),
            new KeyDef(KeyIndex.DevDPI_2750, "DPI_2750", KeyLabel.DPI),
            new KeyDef(KeyIndex.DevDPI_3000, "DPI_3000", KeyLabel.DPI),
            new KeyDef(KeyIndex.DevDPI_3250, "DPI_3250", KeyLabel.DPI),
            new KeyDef(KeyIndex.DevDPI_3500, "DPI_3500", KeyLabel.DPI),
            new KeyDef(KeyIndex.DevDPI_3750, "DPI_3750", KeyLabel.DPI)
        };

        /// <summary>
        /// Index of the key with this name, -1 when no key has it; KeyLabel.Other takes a key of
        /// any label. nType gets the key's label.
        /// </summary>
        public static int nameToIndex(string name, KeyLabel label, out int nType)
        {
            // Every name in the table appears once. "GearUp" with KeyLabel.Mouse returns 1, but
            // with KeyLabel.DPI it finds nothing, returns -1 and sets nType to Other (4).
            KeyDef def = KeyTable.FirstOrDefault(k => k.Name == name && (label == KeyLabel.Other || k.Label == label));
            nType = (int)(def == null ? KeyLabel.Other : def.Label);
            return def == null ? -1 : (int)def.Index;
        }

        /// <summary>
        /// Names of the key at this index in the named profile; no profile loaded, no names.
        /// </summary>
        public static List<string> indexToName(int index, out int nType, string profileName)
        {
            // Example: index 1 gives "Gear_Up" and "GearUp" with nType Mouse (0). nType is set
            // even when the profile name is empty and the list comes back empty.
            List<KeyDef> defs = KeyTable.Where(k => (int)k.Index == index).ToList();
            nType = (int)(defs.Count == 0 ? KeyLabel.Other : defs[0].Label);
            if (string.IsNullOrEmpty(profileName))
                return new List<string>();
            return defs.Select(k => k.Name).ToList();
        }

        public static List<string> indexToName(KeyIndex index, out int nType, string profileName)
        {
            return indexToName((int)index, out nType, profileName);
        }

        // moved here from MainWindow, the profile name handed in
        public static List<string> ZalvazoDPIKeyMap(int dpi, string profileName)
        {
            // Stays empty for a reading that has no case, so callers get no names instead of null.
            List<string> list = new List<string>();
            int nType;
            switch (dpi)
            {
                case 25:
                    return indexToName(KeyIndex.DevDPI_2500, out nType, profileName);

                case 100:
                    // Example: 100 gives DevDPI_1000 and so ["DPI_1000"] when a profile is named,
                    // or an empty list when none is.
                    return indexToName(KeyIndex.DevDPI_1000, out nType, profileName);

                case 125:
                    return indexToName(KeyIndex.DevDPI_1250, out nType, profileName);

                case 150:
                    return indexToName(KeyIndex.DevDPI_1500, out nType, profileName);

                case 175:
                    return indexToName(KeyIndex.DevDPI_1750, out nType, profileName);

                case 200:
                    return indexToName(KeyIndex.DevDPI_2000, out nType, profileName);

                case 225:
                    return indexToName(KeyIndex.DevDPI_2250, out nType, profileName);

                case 250:
                    return indexToName(KeyIndex.DevDPI_2500, out nType, profileName);

                case 275:
                    return indexToName(KeyIndex.DevDPI_2750, out nType, profileName);

                case 300:
                    return indexToName(KeyIndex.DevDPI_3000, out nType, profileName);

                case 325:
                    return indexToName(KeyIndex.DevDPI_3250, out nType, profileName);

                case 350:
                    return indexToName(KeyIndex.DevDPI_3500, out nType, profileName);

                case 375:
                    return indexToName(KeyIndex.DevDPI_3750, out nType, profileName);

                default:
                    Debug.WriteLine("Dpi not found!");
                    break;
            }
            return list;
        }
    }
}
