using System.Collections.Generic;

namespace Mobile.Domain.Localization
{
    /// <summary>
    ///     That class aggregates languages that are supported by a broker
    /// </summary>
    public interface ICulturesRepository
    {
        /// <summary>
        ///     Supported cultures
        /// </summary>
        IEnumerable<string> SupportedCultures { get; }

        /// <summary>
        ///     Culture name
        /// </summary>
        string DefaultCulture { get; }
    }
}
