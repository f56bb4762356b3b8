/*
 * Checks the static key tables. k_MacroKeyDef maps report code indices to key names for a given
 * profile, maps names back to indices within one label, and turns a DPI value into a DPI key name.
 * gBindingListKeyDsp sorts binding text into key kinds for a product and also reports an edge and
 * a place.
 */
using System.Collections.Generic;
using ConfigAp;
using Xunit;

namespace Tests.ConfigAp.App
{
    public class KeyTableTests
    {
        [Fact]
        public void ReportCodeIndexGivesTheKeyNamesOfTheLoadedProfile()
        {
            int nType;
            // indexToName returns a list of names and reports the label through nType, and an
            // empty profile name yields no names at all.
            Assert.Equal(new List<string> { "Gear_Up", "GearUp" }, k_MacroKeyDef.indexToName(k_MacroKeyDef.KeyIndex.IndexGearUp, out nType, "Profile1"));
            Assert.Equal((int)k_MacroKeyDef.KeyLabel.Mouse, nType);
            Assert.Empty(k_MacroKeyDef.indexToName(k_MacroKeyDef.KeyIndex.IndexGearUp, out nType, ""));
            // code 16 of ReceiveHIDData: the middle of the FPS macro range
            var fps = (int)(k_MacroKeyDef.KeyIndex.IndexFPSMacroStart + (k_MacroKeyDef.KeyIndex.IndexFPSMacroEnd - k_MacroKeyDef.KeyIndex.IndexFPSMacroStart) / 2);
            Assert.Equal(new List<string> { "FPS_Macro" }, k_MacroKeyDef.indexToName(fps, out nType, "Profile1"));
        }

        [Fact]
        public void NameToIndexKeepsToTheLabelAskedFor()
        {
            int nType;
            // The name resolves under the Other label asked for, while nType reports the entry's
            // own Report label.
            Assert.Equal((int)k_MacroKeyDef.KeyIndex.IndexReport_Delete, k_MacroKeyDef.nameToIndex("Report_Delete", k_MacroKeyDef.KeyLabel.Other, out nType));
            Assert.Equal((int)k_MacroKeyDef.KeyLabel.Report, nType);
            // The same name asked for under the DPI label gives -1, and a profile name is not
            // found as a key under Other.
            Assert.Equal(-1, k_MacroKeyDef.nameToIndex("Report_Delete", k_MacroKeyDef.KeyLabel.DPI, out nType));
            Assert.Equal(-1, k_MacroKeyDef.nameToIndex("Profile1", k_MacroKeyDef.KeyLabel.Other, out nType));
        }

        [Fact]
        public void DpiKeyMapTakesTheDpiInHundreds()
        {
            // The value passed is a tenth of the one in the key name: 250 and 375 give DPI_2500
            // and DPI_3750, while 260 has no entry and gives an empty list.
            Assert.Equal(new List<string> { "DPI_2500" }, k_MacroKeyDef.ZalvazoDPIKeyMap(250, "Profile1"));
            Assert.Equal(new List<string> { "DPI_3750" }, k_MacroKeyDef.ZalvazoDPIKeyMap(375, "Profile1"));
            Assert.Empty(k_MacroKeyDef.ZalvazoDPIKeyMap(260, "Profile1"));
        }

        [Fact]
        public void BindingTextSortsIntoKeyKinds()
        {
            string edge;
            int place;
            Assert.Equal(gBindingListKeyDsp.KeyName.Fn_Key, gBindingListKeyDsp.indexToName("Fn", out edge, out place, "BAT6PLUS"));
            // For a mouse key the out values carry the edge and the place, so Side_Left2 gives
            // Side and 3.
            Assert.Equal(gBindingListKeyDsp.KeyName.Mouse_Key, gBindingListKeyDsp.indexToName("Side_Left2", out edge, out place, "BAT6PLUS"));
            Assert.Equal("Side", edge);
            Assert.Equal(3, place);
            Assert.Equal(gBindingListKeyDsp.KeyName.None, gBindingListKeyDsp.indexToName("None", out edge, out place, "BAT6PLUS"));
            Assert.Equal(gBindingListKeyDsp.KeyName.Function_Key, gBindingListKeyDsp.indexToName("menu_office_ctrl_s", out edge, out place, "BAT6PLUS"));
            Assert.Equal(gBindingListKeyDsp.KeyName.Keyboard_Key, gBindingListKeyDsp.indexToName("Top_Middle", out edge, out place, "BAT6PLUS"));
        }
    }
}
