using System;

namespace Zalvazo.Devices.Settings
{
    /// <summary>
    /// The lighting effect the LEDs play, with its speed and brightness.
    /// </summary>
    public class LedEffect
    {
        public enum EffectType
        {
            Static,
            Breathing,
            ColourCycle
        }

        public EffectType CurrentEffectType { get; set; }

        public UInt16 Speed { get; set; }

        public UInt16 Brightness { get; set; }
    }
}
