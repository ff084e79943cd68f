/*
 * Immutable three-part version of migration scripts, ordered by major, then minor, then script
 * number. Values are built only through BuildFrom, which rejects negative parts and a script
 * number below 1, so 0.0.1 is the lowest built version. Equality, hashing and every comparison
 * operator derive from Equals and CompareTo.
 */
using System;
using System.Diagnostics;

namespace Mobile.Infrastructure.Persistence
{
    [DebuggerDisplay("{" + nameof(Major) + "}.{" + nameof(Minor) + "}.{" + nameof(ScriptNumber) + "}")]
    public readonly struct ScriptVersion : IComparable<ScriptVersion>, IEquatable<ScriptVersion>
    {
        public static ScriptVersion BuildFrom(int major, int minor, int scriptNumber)
        {
            return new ScriptVersion(major, minor, scriptNumber);
        }

        private ScriptVersion(int major, int minor, int scriptNumber)
        {
            // Major and minor may be 0 but the script number must be at least 1, so BuildFrom(0,
            // 0, 0) throws; default(ScriptVersion) still holds 0.0.0 because it skips this
            // constructor.
            if (scriptNumber < 1 || major < 0 || minor < 0)
            {
                throw new InvalidOperationException(
                    $"{nameof(ScriptVersion)} does not support next value: {major} {minor} {scriptNumber}");
            }

            Major = major;
            Minor = minor;
            ScriptNumber = scriptNumber;
        }

        public int Major { get; }
        public int Minor { get; }
        public int ScriptNumber { get; }

        public bool Equals(ScriptVersion other)
        {
            return Major == other.Major && Minor == other.Minor && ScriptNumber == other.ScriptNumber;
        }

        /// <summary>
        /// Compares part by part and stops at the first part that differs, so 1.0.50 sorts below
        /// 2.0.1; identical versions return 0 before any part is examined.
        /// </summary>
        public int CompareTo(ScriptVersion other)
        {
            if (this == other)
            {
                return 0;
            }

            if (Major != other.Major)
            {
                return Major <= other.Major ? -1 : 1;
            }

            if (Minor != other.Minor)
            {
                return Minor <= other.Minor ? -1 : 1;
            }

            // Reached only when major and minor match and the versions differ, so the script
            // numbers differ and <= behaves as <.
            return ScriptNumber <= other.ScriptNumber ? -1 : 1;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj is ScriptVersion version)
            {
                return Equals(version);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // XOR of the three parts, so versions with swapped parts, such as 1.2.3 and 2.1.3,
            // share a hash, while equal versions always share one.
            unchecked
            {
                return Major.GetHashCode() ^ Minor.GetHashCode() ^ ScriptNumber.GetHashCode();
            }
        }

        public static bool operator ==(ScriptVersion left, ScriptVersion right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ScriptVersion left, ScriptVersion right)
        {
            return !left.Equals(right);
        }

        public static bool operator <(ScriptVersion version1, ScriptVersion version2)
        {
            return version1.CompareTo(version2) < 0;
        }

        public static bool operator >(ScriptVersion version1, ScriptVersion version2)
        {
            return version1.CompareTo(version2) > 0;
        }

        public static bool operator <=(ScriptVersion version1, ScriptVersion version2)
        {
            return version1.CompareTo(version2) <= 0;
        }

        public static bool operator >=(ScriptVersion version1, ScriptVersion version2)
        {
            return version1.CompareTo(version2) >= 0;
        }
    }
}
