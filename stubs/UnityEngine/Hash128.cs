// Stands in for Unity's UnityEngine.Hash128: a 128-bit hash parsed from and printed as 32 hex digits.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Hash128 : IEquatable<Hash128>
    {
        readonly string m_Hex;
        Hash128(string hex) { m_Hex = hex; }

        public static Hash128 Parse(string hashString)
        {
            var sb = new System.Text.StringBuilder(32);
            foreach (char c in hashString ?? "")
            {
                if (sb.Length == 32 || !Uri.IsHexDigit(c)) break;
                sb.Append(char.ToLowerInvariant(c));
            }
            return new Hash128(sb.ToString().PadRight(32, '0'));
        }
        public override string ToString() => m_Hex ?? new string('0', 32);
        public bool Equals(Hash128 o) => ToString() == o.ToString();
        public override bool Equals(object o) => o is Hash128 h && Equals(h);
        public override int GetHashCode() => ToString().GetHashCode();
        public static bool operator ==(Hash128 a, Hash128 b) => a.Equals(b);
        public static bool operator !=(Hash128 a, Hash128 b) => !a.Equals(b);
    }
}
