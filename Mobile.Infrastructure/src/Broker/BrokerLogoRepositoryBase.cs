/*
 * Supplies a small logo for each broker. It first tries an image resource whose name a subclass
 * derives from the broker name. If no image is found, it builds a colored one-letter logo, using a
 * hash-based color and the first character of the title. Results are kept per broker name in plain
 * dictionaries, so later calls return the same logo object without asking the provider again.
 */
using System.Collections.Generic;
using Mobile.Domain.Broker;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Broker
{
    public abstract class BrokerLogoRepositoryBase : IBrokerLogoRepository
    {
        private readonly IBrokerColorCalculator _brokerColorCalculator;
        /// <summary>
        /// Broker name to computed color, so the hash is run at most once per name.
        /// </summary>
        private readonly Dictionary<string, BrokerLogoColor> _brokerLogoColorCache;
        private readonly IImageFromCommonResourcesProvider _imageFromCommonResourcesProvider;
        /// <summary>
        /// Keyed by broker name only, so the title passed on later calls for a cached name has no
        /// effect.
        /// </summary>
        private readonly Dictionary<string, IBrokerLogo> _smallLogosCache;

        /// <summary>
        /// Subclasses turn a broker name into the resource name given to the image provider.
        /// </summary>
        protected abstract string GetResourceNameForSmallLogo(string brokerName);

        protected BrokerLogoRepositoryBase(IImageFromCommonResourcesProvider imageFromCommonResourcesProvider,
            IBrokerColorCalculator brokerColorCalculator)
        {
            _smallLogosCache = new Dictionary<string, IBrokerLogo>();
            _brokerLogoColorCache = new Dictionary<string, BrokerLogoColor>();
            _imageFromCommonResourcesProvider = imageFromCommonResourcesProvider;
            _brokerColorCalculator = brokerColorCalculator;
        }

        public IBrokerLogo GetSmallLogo(string brokerName, string brokerTitle)
        {
            // The resource name is computed on every call, even when the cached logo is returned
            // below.
            var brokerResourceName = GetResourceNameForSmallLogo(brokerName);
            if (_smallLogosCache.TryGetValue(brokerName, out var brokerLogo))
            {
                return brokerLogo.NotNull();
            }

            // A null result from the provider means no image exists, and the letter logo is used
            // in its place; either result is cached.
            brokerLogo = _imageFromCommonResourcesProvider.Get(brokerResourceName) ?? CreateNoneBrokerIcon(brokerName, brokerTitle);
            _smallLogosCache[brokerName] = brokerLogo;
            return brokerLogo;
        }

        private ColoredLetterBrokerLogo CreateNoneBrokerIcon(string brokerName, string brokerTitle)
        {
            BrokerLogoColor logoColor;
            // The color comes from the cache or is computed once and stored, so the same name
            // always gets the same color.
            if (_brokerLogoColorCache.TryGetValue(brokerName, out var cachedLogoColor))
            {
                logoColor = cachedLogoColor;
            }
            else
            {
                var newColor = _brokerColorCalculator.Calculate(brokerName);
                logoColor = newColor;
                _brokerLogoColorCache[brokerName] = newColor;
            }

            var logo = new ColoredLetterBrokerLogo(logoColor, GetFirstLettersString(brokerTitle));
            return logo;
        }

        /// <summary>
        /// Returns only the first UTF-16 character, for example "Alpha" gives "A"; a null or empty
        /// title gives an empty string.
        /// </summary>
        private static string GetFirstLettersString(string brokerTitle)
        {
            if (string.IsNullOrEmpty(brokerTitle))
            {
                return string.Empty;
            }

            return brokerTitle.Substring(0, 1);
        }
    }
}
