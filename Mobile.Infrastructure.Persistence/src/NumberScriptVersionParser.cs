/*
 * Turns a combined number back into a ScriptVersion, choosing the digit layout by the number's
 * size. Any version the constructor rejects surfaces as an InvalidOperationException.
 */
using System;

namespace Mobile.Infrastructure.Persistence
{
    public static class NumberScriptVersionParser
    {
        public static ScriptVersion BuildFromCombinedNumber(int combinedNumber)
        {
            if (combinedNumber > 99999)
            {
                throw new InvalidOperationException(
                    $"{nameof(ScriptVersion)} does not support building from {combinedNumber}");
            }

            int major;
            int minor;
            int number;

            // Five digits follow BuildNumber's layout, major*10000 + minor*100 + number, so 10203
            // gives 1, 2, 3.
            if (combinedNumber > 9999)
            {
                major = combinedNumber / 10000;
                minor = combinedNumber % 10000 / 100;
                number = combinedNumber % 10000 % 100;
            }
            else if (combinedNumber >= 1000)
            {
                // Four digits give a one-digit minor, so 1203 gives major 1, minor 2, number 3.
                major = combinedNumber / 1000;
                minor = combinedNumber % 1000 / 100;
                number = combinedNumber % 100;
            }
            else
            {
                // Below 1000 the whole value becomes the script number; 0 or a negative value
                // fails the constructor's check and is thrown unwrapped.
                return ScriptVersion.BuildFrom(0, 0, combinedNumber);
            }

            try
            {
                return ScriptVersion.BuildFrom(major, minor, number);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(
                    $"{nameof(ScriptVersion)} does not support building from {nameof(combinedNumber)}: {combinedNumber}",
                    e);
            }
        }
    }
}
