/*
 * Checks the profile model behind API.ProfileData. Its properties read and write a byte image per
 * slot in FullData, with the slot chosen through Profilelevels. Names, key names, DPI values and
 * macro names are all derived from those bytes. Other tests cover change notices, sniper buttons,
 * and a profile saved to a .pf file being loaded into another slot.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ConfigAp.handle;
using Xunit;

namespace Tests.ConfigAp.Api
{
    [Collection("API")]
    public class ProfileModelTests : ApiTestBase
    {
        [Fact]
        public void PropertiesReadAndWriteTheSelectedProfileImage()
        {
            var p = API.ProfileData;
            // With 0x62 the selected slot, ProfileNum, is 2, and its default name is Profile3.
            API.ProfileData.Profilelevels = 0x62;
            Assert.Equal(2, p.ProfileNum);
            Assert.Equal("Profile3", p.ProfileName);
            Assert.Equal(new byte[] { 1, 1, 0, 0, 0 }, p.B1);
            Assert.Equal("LEFT CLICK", p.B1_Key_Name);
            Assert.Equal("DPI cycle +", p.B6_Key_Name);
            Assert.Equal("DISABLE", p.B7_Key_Name);

            p.ProfileName = "Work";
            p.B7 = new byte[] { 2, 0, 0x04, 0, 0 };
            p.DPI1X = 16;
            Assert.Equal("Work", p.ProfileName);
            Assert.Equal("A", p.B7_Key_Name);
            // Writes land in FullData[2], the selected slot's image, while ProfileAllName[1] still
            // shows another slot's default name.
            Assert.Equal(16, p.FullData[2][API.DPI1X_Low]);
            Assert.Equal("Profile2", p.ProfileAllName[1]);
            Assert.Equal((byte)'W', p.FullData[2][API.ProfileNameAdd]);
            // A 16-character name is cut to its first 15 characters on write.
            p.ProfileName = "Competition Mode";
            Assert.Equal("Competition Mod", p.ProfileName);
            p.DPI_Level = 3;
            p.DPI_Max_Level = 5;
            // DPILevels holds the maximum level first, then the current level.
            Assert.Equal(new byte[] { 5, 3 }, p.DPILevels);

            p.Macro5Name = "Burst";
            Assert.Equal("Burst", p.Macro5Name);
        }

        [Fact]
        public void UpdateAllStatusAnnouncesTheButtonNamesAndWritesOnlyWhenAsked()
        {
            var names = new List<string>();
            // Every property name raised by UpdateAllStatus is collected, and the list must reach
            // button B24 and macro 26.
            API.ProfileData.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            API.ProfileData.UpdateAllStatus();
            Assert.Contains("B24_Key_Name", names);
            Assert.Contains("Macro26Name", names);
            Assert.False(API.ProfileData.PropertyChangedWrite);
        }

        [Fact]
        public void SniperButtonsCarryTheSniperSpeed()
        {
            var p = API.ProfileData;
            p.B3 = new byte[] { 0x10, 0, 0, 0, 0 };
            // Setting SniperDPIXY copies the value, low byte first, into bytes 1-4 of B3, whose
            // first byte is 0x10: 0x0123 gives 0x23, 0x01 twice. B4 keeps its own bytes.
            p.SniperDPIXY = 0x0123;
            Assert.Equal(new byte[] { 0x10, 0x23, 0x01, 0x23, 0x01 }, p.B3);
            Assert.Equal(new byte[] { 1, 8, 0, 0, 0 }, p.B4);
        }

        [Fact]
        public void SavedProfileLoadsBackIntoAnotherSlot()
        {
            var p = API.ProfileData;
            p.ProfileName = "Saved";
            p.DPI2X = 40;
            Assert.True(p.SaveProfileToFile());
            var saved = p.FullData[0].Take(API.ProfileMemSize).ToArray();
            Assert.Equal(saved, File.ReadAllBytes(API.ProfileFolder + "Saved.pf").Take(API.ProfileMemSize).ToArray());

            API.ProfileData.Profilelevels = 0x64;
            // The path is passed without its .pf extension, and a missing file makes the load
            // return false.
            Assert.True(p.LoadProfileToMouse(API.ProfileFolder + "Saved"));
            Assert.Equal("Saved", p.ProfileName);
            Assert.Equal(40, p.DPI2X);
            Assert.False(p.LoadProfileToMouse(API.ProfileFolder + "Missing"));
        }
    }
}
