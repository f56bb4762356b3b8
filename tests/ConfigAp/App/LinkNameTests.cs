/*
 * Checks LinkName.PartialParseLinkName on HID device paths. Plain USB paths yield the VID, PID, MI
 * and COL numbers that pick products from the ProdClass tables. Paths carrying a transport GUID
 * are parsed for that GUID, VID and PID.
 */
using System;
using System.Linq;
using ConfigAp;
using DeviceLayer;
using Xunit;

namespace Tests.ConfigAp.App
{
    public class LinkNameTests
    {
        /// <summary>
        /// The HID device interface class GUID, appended to each test path as Windows device paths
        /// end.
        /// </summary>
        private const string HidGuid = "#{4d1e55b2-f16f-11cf-88cb-001111000030}";

        /// <summary>The products StartUpOnEvt finds for a link name, by its comparison with the ProdClass tables.</summary>
        private static string[] Found(string link)
        {
            LinkName.PartialParseLinkName(link, out Guid transportGuid, out ushort vid, out ushort pid, out ushort col, out ushort mi, out ushort rev);
            // A product matches on VID, PID and MI, and a Col of 0 in its table matches any
            // collection.
            return ProdClass.Product.Keys.Where(k => vid == ProdClass.Vid[k] && pid == ProdClass.Pid[k] && mi == ProdClass.InterfaceMi[k]
                && (ProdClass.Col[k] == 0 || col == ProdClass.Col[k])).ToArray();
        }

        [Fact]
        public void UsbLinkNamesFindTheirProducts()
        {
            Assert.Equal(new[] { "BAT6PLUS" }, Found(@"\\?\HID#VID_0738&PID_0C11&MI_03&COL01#7&1A2B3C05&0&0000" + HidGuid));
            Assert.Equal(new[] { "DWS" }, Found(@"\\?\HID#VID_0738&PID_0C09&MI_01&COL03#7&1A2B3C01&0&0002" + HidGuid));
            // another collection of the same interface is not the DWS one; SURF_RGB takes any (Col 0)
            Assert.Empty(Found(@"\\?\HID#VID_0738&PID_0C09&MI_01&COL01#7&1A2B3C01&0&0000" + HidGuid));
            Assert.Equal(new[] { "SURF_RGB" }, Found(@"\\?\HID#VID_0738&PID_0F01&MI_01#7&1A2B3C00&0&0000" + HidGuid));
        }

        [Fact]
        public void NamesWithATransportGuidAreReadByTheSecondParser()
        {
            LinkName.PartialParseLinkName(@"\\?\HID#{00001124-0000-1000-8000-00805f9b34fb}_VID&0002046d_PID&b016#9&2C0F&0&0000" + HidGuid,
                out Guid transportGuid, out ushort vid, out ushort pid, out ushort col, out ushort mi, out ushort rev);
            Assert.Equal(new Guid("00001124-0000-1000-8000-00805f9b34fb"), transportGuid);
            Assert.Equal(0x046D, vid);
            Assert.Equal(0xB016, pid);
            // A path without MI or COL fields yields 0xFFFF for both.
            Assert.Equal(0xFFFF, mi);
            Assert.Equal(0xFFFF, col);
        }
    }
}
