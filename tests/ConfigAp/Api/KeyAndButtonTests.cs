/*
 * Checks Macro's conversions between key names, device codes and HID codes, and
 * API.WriteButtonFunction's encoding of button functions into ProfileData; neither test touches a
 * device.
 */
using ConfigAp.handle;
using Xunit;

namespace Tests.ConfigAp.Api
{
    [Collection("API")]
    public class KeyAndButtonTests : ApiTestBase
    {
        [Fact]
        public void ScanCodesTurnIntoDeviceCodesAndBack()
        {
            Assert.Equal(new[] { "A", "Key down" }, Macro.GetKeyData(4));
            // 132 is 4 plus 0x80: the high bit marks key up.
            Assert.Equal(new[] { "A", "Key up" }, Macro.GetKeyData(132));
            Assert.Equal(4, Macro.GetKeyScanCode("A", "Key down", 0x1E));
            Assert.Equal(132, Macro.GetKeyScanCode("A", "Key up", 0x1E));
            // 65 is the character code of "A"; an unknown scan code of -1 gives 0.
            Assert.Equal(65, Macro.GetHIDKeyCode(0x1E, "A"));
            Assert.Equal(0, Macro.GetHIDKeyCode(-1, "A"));
        }

        [Fact]
        public void ButtonFunctionsAreWrittenByName()
        {
            // The write is refused while UseDevice is the empty string set by ApiTestBase.
            Assert.False(API.WriteButtonFunction(1, "RIGHT CLICK", 0));
            API.UseDevice = "mouse";
            Assert.True(API.WriteButtonFunction(1, "RIGHT CLICK", 0));
            Assert.Equal(new byte[] { 1, 2, 0, 0, 0 }, API.ProfileData.B1);
            Assert.Equal("RIGHT CLICK", API.ProfileData.B1_Key_Name);

            Assert.True(API.WriteButtonFunction(25, "Macro", 7));
            Assert.Equal(new byte[] { 6, 7, 0, 0, 0 }, API.ProfileData.WheelUp);
            Assert.Equal("Macro", API.ProfileData.WheelUp_Key_Name);

            API.DPIStep = 50;
            Assert.True(API.WriteButtonFunction(2, "Sniper", 12800, 400));
            // With DPIStep 50, 12800 becomes 256, stored low byte 0 then high byte 1, and 400
            // becomes 8.
            Assert.Equal(new byte[] { 0x10, 0, 1, 8, 0 }, API.ProfileData.B2);
            // Button 25 is WheelUp, but 27 is past the last button and is refused.
            Assert.False(API.WriteButtonFunction(27, "Macro", 1));
        }
    }
}
