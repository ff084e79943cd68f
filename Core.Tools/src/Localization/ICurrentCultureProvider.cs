/*
 * Declares a read-only CultureInfo property for callers that need culture-aware formatting.
 */
using System.Globalization;

namespace Core.Tools.Localization
{
    public interface ICurrentCultureProvider
    {
        CultureInfo CurrentCulture { get; }
    }
}
