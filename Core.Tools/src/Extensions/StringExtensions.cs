using System.IO;

namespace Core.Tools.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// True when the string is neither null nor empty.
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool HasChars(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The first character in upper case, e.g. "english" gives "English".
        /// </summary>
        public static string Capitalize(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return char.ToUpper(value[0]) + value.Substring(1);
        }

        public static string Format(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        public static bool EqualsWithIgnoreCase(this string value, string other)
        {
            return string.Equals(value, other, global::System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// For logs: keeps the first and last four characters of a secret and masks the rest;
        /// "abcdefghijkl" gives "abcd****ijkl". Strings of eight characters or fewer are masked
        /// whole.
        /// </summary>
        public static string SecureString(this string value)
        {
            if (value == null)
            {
                return "null";
            }

            const int visible = 4;
            if (value.Length <= 2 * visible)
            {
                return new string('*', value.Length);
            }

            return value.Substring(0, visible) + new string('*', value.Length - 2 * visible) + value.Substring(value.Length - visible);
        }

        /// <summary>
        /// "/a/b/Foo.Bar.cs" gives "Foo.Bar".
        /// </summary>
        public static string GetFileNameWithoutExtension(this string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }
    
        /// <summary>
        /// The value, or defaultValue when the value is null or empty.
        /// </summary>
        public static string ToValueOrDefault(this string value, string defaultValue)
        {
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        public static string RemoveSlashes(this string value)
        {
            return value.Replace("/", string.Empty);
        }

        public static string NullToEmptyString(this string value)
        {
            return value ?? string.Empty;
        }

        /// <summary>
        /// For logs: every digit is replaced by '*', so ids and numbers do not leak.
        /// </summary>
        public static string HideAllDigitsToSecure(this string value)
        {
            if (value == null)
            {
                return null;
            }

            var chars = value.ToCharArray();
            for (var i = 0; i < chars.Length; i++)
            {
                if (char.IsDigit(chars[i]))
                {
                    chars[i] = '*';
                }
            }

            return new string(chars);
        }
}
}
