/*
 * Exercises the macro file round trip through the static API. A macro is built in API.MacroUIData,
 * saved under a name, listed, and loaded back into the UI list together with its method, delay
 * mode, repeat count and delay. It is then turned into device bytes and deleted. A second test
 * checks that saving rejects method or delay-mode strings other than the API's constants and
 * leaves the macro folder uncreated. Both tests share the API's static state, so each clears
 * MacroUIData before filling it.
 */
using System.IO;
using ConfigAp.handle;
using Xunit;

namespace Tests.ConfigAp.Api
{
    [Collection("API")]
    public class MacroFileTests : ApiTestBase
    {
        /// <summary>
        /// Builds one keyboard step of the UI list, with the time and scan code kept as strings, as
        /// API.Data holds them.
        /// </summary>
        static API.Data Key(string downOrUp, string key, string ms, string scan)
        {
            return new API.Data { DownOrUp = downOrUp, KeyOrDelay = key, ms = ms, ScanCode = scan, IsMouse = false };
        }

        [Fact]
        public void MacroIsSavedListedLoadedTurnedIntoDeviceBytesAndDeleted()
        {
            Assert.True(API.CreateNewMacroFile("Burst"));
            API.MacroUIData.Clear();
            API.MacroUIData.Add(Key("Key down", "A", "20", "30"));
            API.MacroUIData.Add(Key("Key up", "A", "300", "30"));
            Assert.True(API.HDD_MacroSave("Burst", API.Macro_Method.Repeat, API.Macro_DelayMode.WithDelay, 3, 5));
            // The save is checked in MacroCacheFolder, while the conversion below reads Burst.mac
            // from MacroFolder, so the test expects the file in both places.
            Assert.True(File.Exists(API.MacroCacheFolder + "Burst.mac"));
            Assert.Equal(new[] { "Burst" }, API.LoadMacroFileList());

            API.MacroUIData.Clear();
            string method = "", delayMode = "";
            int repeat = 0, delay = 0;
            Assert.True(API.LoadMacroDataToUI("Burst", ref method, ref delayMode, ref repeat, ref delay));
            Assert.Equal(API.Macro_Method.Repeat, method);
            Assert.Equal(API.Macro_DelayMode.WithDelay, delayMode);
            Assert.Equal(3, repeat);
            Assert.Equal(5, delay);
            Assert.Equal(2, API.MacroUIData.Count);
            Assert.Equal("Key up", API.MacroUIData[1].DownOrUp);

            // Only the first 13 bytes of the converted macro are compared.
            byte[] data = API.Loadmacrofile(File.ReadAllLines(API.MacroFolder + "Burst.mac"));
            Assert.Equal(new byte[] { 8, 3, 1, 8, 0, 4, 1, 20, 0, 132, 1, 44, 1 }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(data, 13)));

            Assert.True(API.HDD_MacroDelete("Burst"));
            Assert.Empty(API.LoadMacroFileList());
        }

        [Fact]
        public void SaveRefusesAnUnknownMethodOrDelayMode()
        {
            API.MacroUIData.Clear();
            Assert.False(API.HDD_MacroSave("X", "Once", API.Macro_DelayMode.NoDelay, 1, 0));
            Assert.False(API.HDD_MacroSave("X", API.Macro_Method.RUN_LOOP, "Fast", 1, 0));
            Assert.False(Directory.Exists(API.MacroFolder));
        }
    }
}
