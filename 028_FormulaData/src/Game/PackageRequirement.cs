/*
 * Identifies a required package by its package type and binary type. It derives the executable
 * file name from these two fields and compares instances by value on them.
 */
using System;
using Formula.Core.Types;
using Newtonsoft.Json;

namespace Formula.Data.Game
{
    public class PackageRequirement : IEquatable<PackageRequirement>
    {
        [JsonConstructor]
        public PackageRequirement(PackageType packageType, BinaryType binaryType)
        {
            PackageType = packageType;
            BinaryType = binaryType;
        }

        public PackageType PackageType { get; }

        public BinaryType BinaryType { get; }

        public string FileName
        {
            get
            {
                // BinaryType.All drops the suffix, giving "{PackageType}.exe"; any other binary
                // type gives "{PackageType}_{BinaryType}.exe" from the enum names.
                var fileName = BinaryType == BinaryType.All ? $"{PackageType}.exe" : $"{PackageType}_{BinaryType}.exe";
                return fileName;
            }
        }

        public bool Equals(PackageRequirement other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return PackageType == other.PackageType && BinaryType == other.BinaryType;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PackageRequirement);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 spreads the package type before the XOR; for example, values
                // 2 and 1 give 794 ^ 1 = 795. Unchecked lets large products wrap.
                return ((int)PackageType * 397) ^ (int)BinaryType;
            }
        }
    }
}
