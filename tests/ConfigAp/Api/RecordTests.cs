/*
 * Drives macro recording through API.RawInput_Record_Mouse_Keyboard with hand-built raw-input
 * reports. Each keyboard or mouse report becomes a Key down or Key up step in API.MacroUIData.
 * Recording only happens while API.Enable_Macro_Record is true. Each test calls Macro.initKeyDatax
 * and Macro.StartRecord first, then clears the flag in a finally block so that later tests sharing
 * the static API stop recording. The second test fills the list close to its limit to see how an
 * overflowing key-up is handled.
 */
using System.Linq;
using ConfigAp.handle;
using Xunit;

namespace Tests.ConfigAp.Api
{
    [Collection("API")]
    public class RecordTests : ApiTestBase
    {
        /// <summary>
        /// A keyboard report as three int arrays: a header, an empty mouse part, and a keyboard
        /// part whose flags 0 and 1 are recorded as press and release, along with the make code and
        /// virtual key.
        /// </summary>
        static int[][] Key(int flags, int makeCode, int vKey) =>
            new[] { new[] { 0, 1, 0 }, new int[6], new[] { 0, flags, makeCode, 0, 0, vKey } };

        /// <summary>
        /// A mouse report whose button flags 1 and 2 are recorded as a down and an up of the same
        /// button.
        /// </summary>
        static int[][] Mouse(int buttonFlags) =>
            new[] { new[] { 0, 0, 0 }, new[] { 0, buttonFlags, 0, 0, 0, 0, 0, 0 }, new int[6] };

        [Fact]
        public void KeyboardAndMouseReportsAreRecordedAsMacroSteps()
        {
            API.MacroUIData.Clear();
            API.Enable_Macro_Record = false;
            // With recording off the report is refused and nothing is added.
            Assert.False(API.RawInput_Record_Mouse_Keyboard(Key(0, 0x1E, 0x41), true, false, "0", false));
            API.Enable_Macro_Record = true;
            Macro.initKeyDatax();
            Macro.StartRecord(0);
            try
            {
                Assert.True(API.RawInput_Record_Mouse_Keyboard(Key(0, 0x1E, 0x41), true, false, "0", false));
                // The pause shows up in the ms field of the first step, which must then read at
                // least 30.
                System.Threading.Thread.Sleep(30);
                Assert.True(API.RawInput_Record_Mouse_Keyboard(Key(1, 0x1E, 0x41), true, false, "0", false));
                Assert.True(API.RawInput_Record_Mouse_Keyboard(Mouse(1), true, false, "0", false));
                Assert.True(API.RawInput_Record_Mouse_Keyboard(Mouse(2), true, false, "0", false));
            }
            finally
            {
                API.Enable_Macro_Record = false;
            }
            Assert.Equal(new[] { "Key down", "Key up", "Key down", "Key up" }, API.MacroUIData.Select(d => d.DownOrUp));
            Assert.Equal(new[] { false, false, true, true }, API.MacroUIData.Select(d => d.IsMouse));
            Assert.Equal("A", API.MacroUIData[1].KeyOrDelay);
            Assert.Equal(API.MacroUIData[2].KeyOrDelay, API.MacroUIData[3].KeyOrDelay);
            Assert.True(int.Parse(API.MacroUIData[0].ms) >= 30);
        }

        [Fact]
        public void AKeyUpPastTheLimitTakesOutOnlyThatKeysPresses()
        {
            API.MacroUIData.Clear();
            // 509 alternating B steps, which gives 255 presses and 254 releases.
            for (int i = 0; i < 509; i++)
                API.MacroUIData.Add(new API.Data { KeyOrDelay = "B", DownOrUp = i % 2 == 0 ? "Key down" : "Key up", ms = "0" });
            API.Enable_Macro_Record = true;
            Macro.initKeyDatax();
            Macro.StartRecord(0);
            try
            {
                Assert.True(API.RawInput_Record_Mouse_Keyboard(Key(0, 0x1E, 0x41), true, false, "0", false));
                // The A press makes 510 steps, and its release goes past the limit and is refused.
                // The list still ends with 510 steps, all 255 B presses, and a single A step that
                // reads Key up.
                Assert.False(API.RawInput_Record_Mouse_Keyboard(Key(1, 0x1E, 0x41), true, false, "0", false));
            }
            finally
            {
                API.Enable_Macro_Record = false;
            }
            Assert.Equal(510, API.MacroUIData.Count);
            Assert.Equal(255, API.MacroUIData.Count(d => d.DownOrUp == "Key down" && d.KeyOrDelay == "B"));
            Assert.Equal("Key up", Assert.Single(API.MacroUIData, d => d.KeyOrDelay == "A").DownOrUp);
        }
    }
}
