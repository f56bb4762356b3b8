using System;

namespace Zalvazo.Helpers
{
    public static class GeneralHelpers
    {
        /// <summary>
        /// Splits a value into its bytes, most significant byte first.
        /// </summary>
        public static byte[] ToBigEndianByteArray(UInt16 value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }
    }
}
