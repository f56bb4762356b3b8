/*
 * For three sensor IDs, checks that a UI DPI value is stored in FullData as a different sensor
 * value and read back unchanged. It also checks that API.DPIStep is the multiplier between UI
 * values and the _User properties.
 */
using ConfigAp.handle;
using Xunit;

namespace Tests.ConfigAp.Api
{
    [Collection("API")]
    public class SensorDpiTests : ApiTestBase
    {
        [Theory]
        [InlineData(0x4C, 0x0A, 0x16, 100)]
        [InlineData(0x42, 6, 5, 100)]
        [InlineData(0x47, 32, 32, 50)]
        public void DpiIsStoredAsSensorValueAndShownAsUiValue(byte sensor, int ui, int raw, int step)
        {
            API.SensorID = sensor;
            var p = API.ProfileData;
            p.DPI3X = ui;
            // The byte at index 30 of slot 0 is taken as the high byte of the stored DPI3X value.
            Assert.Equal(raw, p.FullData[0][API.DPI3X_Low] + p.FullData[0][30] * 256);
            Assert.Equal(ui, p.DPI3X);
            Assert.Equal(step, API.DPIStep);
            p.DPI4Y_User = ui * step;
            Assert.Equal(raw, p.FullData[0][API.DPI4Y_Low]);
            Assert.Equal(ui * step, p.DPI4Y_User);
        }
    }
}
