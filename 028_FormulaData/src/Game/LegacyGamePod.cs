/*
 * Wraps a game pod name, stored uppercased, together with the matching DefinedGamePod member, or
 * None. Equality and hashing use only the stored text. So "lm" and "LM" are equal, and two
 * different unknown names are unequal even though both resolve to None.
 */
using System;

namespace Formula.Data.Game
{
    public class LegacyGamePod : IEquatable<LegacyGamePod>
    {
        private readonly string _value;

        public LegacyGamePod(string value)
        {
            // Uppercasing puts every casing of a name into one form. A null input stays null.
            _value = value?.ToUpper();

            // Enum.TryParse is case-sensitive here, so the uppercased copy is what lets "lw"
            // resolve to LW. Null, empty or unmatched text gives None.
            DefinedGamePod = !string.IsNullOrEmpty(_value) && Enum.TryParse(_value, out DefinedGamePod result) ? result : DefinedGamePod.None;
        }

        /// <summary>
        /// 객체화 되어있는 열거형 데이터
        /// </summary>
        public DefinedGamePod DefinedGamePod { get; }

        /// <summary>
        /// Object of same type is compared somewhere
        /// </summary>
        public static bool operator ==(LegacyGamePod obj1, LegacyGamePod obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null))
            {
                return false;
            }

            if (ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Semantically opposite to the == (Equals) operator
        /// </summary>
        public static bool operator !=(LegacyGamePod obj1, LegacyGamePod obj2) => !(obj1 == obj2);

        // implementation of IEquatable<T> interface
        public bool Equals(LegacyGamePod other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return _value == other._value;
        }

        /// <summary>
        /// object.Equals 
        /// </summary>
        public override bool Equals(object obj)
        {
            // A plain string goes through the constructor first, so Equals("lm") is true for a pod
            // built from "LM".
            if (obj is string s)
            {
                return Equals(new LegacyGamePod(s));
            }

            return Equals(obj as LegacyGamePod);    
        }

        // HashCode
        public override int GetHashCode()
        {
            // Hashes the same uppercased text that Equals compares. A null value hashes to 0.
            return _value?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return _value;
        }
    }
}
