// Stand-in for Code Stage Anti-Cheat Toolkit's obscured value types (CodeStage.AntiCheat.ObscuredTypes).
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt : IEquatable<ObscuredInt>
    {
        int key, hidden; // default(ObscuredInt) has key 0 and reads 0

        /// <summary>
        /// Every value is hidden with this one fixed key, where the toolkit picks a random key for
        /// each value and can report tampering.
        /// </summary>
        ObscuredInt(int value) { key = 0x5A3C96E1; hidden = value ^ key; }

        public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
        public static implicit operator int(ObscuredInt value) => value.hidden ^ value.key;
        // The long forms carry the callers' uint values in and out (int and uint forms together would be ambiguous).
        public static implicit operator ObscuredInt(long value) => new ObscuredInt((int)value);
        public static implicit operator long(ObscuredInt value) => (int)value;
        public static ObscuredInt operator ++(ObscuredInt value) => new ObscuredInt((int)value + 1);
        public static ObscuredInt operator --(ObscuredInt value) => new ObscuredInt((int)value - 1);

        public bool Equals(ObscuredInt other) => (int)this == (int)other;
        public override bool Equals(object obj) => obj is ObscuredInt o && Equals(o);
        public override int GetHashCode() => ((int)this).GetHashCode();
        public override string ToString() => ((int)this).ToString();
    }

    public struct ObscuredFloat : IEquatable<ObscuredFloat>
    {
        int key, hidden;

        /// <summary>
        /// The same single fixed key serves every float.
        /// </summary>
        ObscuredFloat(float value) { key = 0x2B7E1516; hidden = BitConverter.SingleToInt32Bits(value) ^ key; }

        public static implicit operator ObscuredFloat(float value) => new ObscuredFloat(value);
        public static implicit operator float(ObscuredFloat value) => BitConverter.Int32BitsToSingle(value.hidden ^ value.key);

        public bool Equals(ObscuredFloat other) => ((float)this).Equals((float)other);
        public override bool Equals(object obj) => obj is ObscuredFloat o && Equals(o);
        public override int GetHashCode() => ((float)this).GetHashCode();
        public override string ToString() => ((float)this).ToString();
    }
}
