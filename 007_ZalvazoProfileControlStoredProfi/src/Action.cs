/*
 * Holds one output action whose five fields are set only through the constructor; == compares them
 * field by field, and Hash adds them into a single sum.
 */
using System;

namespace Zalvazo.ProfileControl.StoredProfiles
{
    public sealed class Action
    {
        public enum EndPointType : byte
        {
            Invalid = 0,
            Keyboard = 1,
            Mouse = 2,
            Consumer = 3,
        }

        public EndPointType EndPoint { get; private set; }
        public ushort Page { get; private set; }
        public ushort Usage { get; private set; }
        public byte Value { get; private set; }
        public ushort Timeout { get; private set; }

        public ulong Hash
        {
            get
            {
                // The operands promote to int, and the largest sum (65535*3+255+3) fits, so
                // nothing overflows; for example Page 1, Usage 4, Value 1, Timeout 0 and Keyboard
                // give 7, and different fields can give the same sum.
                return ((ulong)(Page + Usage + Value + Timeout + (byte)EndPoint));
            }
        }

        public Action(EndPointType endPoint, ushort page, ushort usage, byte value, ushort timeout)
        {
            // Every field is assigned again right after this, so the defaults never survive
            // construction.
            SetDefaults();
            EndPoint = endPoint;
            Page = page;
            Usage = usage;
            Value = value;
            Timeout = timeout;
        }

        public static bool operator ==(Action x, Action y)
        {
            // object.Equals is used instead of == so the null checks don't call this operator
            // again; two nulls are equal, one null is not.
            if (object.Equals(x, null) && object.Equals(y, null)) return true;
            if (object.Equals(x, null)) return false;
            if (object.Equals(y, null)) return false;

            if (x.Page != y.Page) return false;
            if (x.Usage != y.Usage) return false;
            if (x.Value != y.Value) return false;
            if (x.Timeout != y.Timeout) return false;
            if (x.EndPoint != y.EndPoint) return false;

            return true;
        }

        public static bool operator !=(Action x, Action y)
        {
            return (!(x == y));
        }

        public override bool Equals(object obj)
        {
            return (this == (obj as Action));
        }

        public override int GetHashCode()
        {
            return ((int)Hash);
        }

        private void SetDefaults()
        {
            EndPoint = EndPointType.Invalid;
            Page = 0;
            Usage = 0;
            Value = 0;
            Timeout = 0;
        }
    }
}
