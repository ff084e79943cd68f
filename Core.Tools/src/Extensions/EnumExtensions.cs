using System;
using System.Linq;

namespace Core.Tools.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// All declared values of the enum, in the order of their numeric values; a value declared under
        /// several names (aliases) comes once.
        /// </summary>
        public static T[] GetValues<T>() where T : struct, Enum
        {
            return Enum.GetValues<T>().Distinct().ToArray();
        }
    }
}
