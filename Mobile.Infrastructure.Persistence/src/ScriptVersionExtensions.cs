/*
 * Converts a ScriptVersion into a DynamicVariantType that holds both its combined number and its
 * three parts, and formats a version for logs.
 */
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence
{
    public static class ScriptVersionExtensions
    {
        public static DynamicVariantType ToDynamicVariantType(this ScriptVersion scriptVersion)
        {
            var numberCombined = BuildNumber(scriptVersion.Major, scriptVersion.Minor, scriptVersion.ScriptNumber);
            var dynamicMemento = new DynamicVariantType();
            dynamicMemento.Add("Number", numberCombined);
            dynamicMemento.Add("Major", scriptVersion.Major);
            dynamicMemento.Add("Minor", scriptVersion.Minor);
            dynamicMemento.Add("ScriptNumber", scriptVersion.ScriptNumber);
            return dynamicMemento;
        }

        public static int BuildNumber(int major, int minor, int scriptNumber)
        {
            checked
            {
                // Packs the parts as decimal digits, so 1.2.3 gives 10203. The layout holds only
                // while minor and script number stay below 100, and checked makes an overflowing
                // result throw OverflowException.
                return major * 10000 + minor * 100 + scriptNumber;
            }
        }

        public static string FormatForLog(this ScriptVersion scriptVersion)
        {
            return $"({scriptVersion.Major}, {scriptVersion.Minor}, {scriptVersion.ScriptNumber})";
        }
    }
}
