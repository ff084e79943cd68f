/*
 * A root memento holding one dictionary from long keys to bool flags, mapped as a dictionary under
 * the property's nameof key.
 */
using Core.Mapper.Configuration;
using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class IntroductionBrokerRequestMemento : IRootMemento, IStorableMemento
    {
        /// <summary>
        /// Whether the request to become an introducing broker was sent, per account login.
        /// </summary>
        public Dictionary<long, bool> BecomeIntroductionBrokerRequested { get; set; } = new Dictionary<long, bool>();
    }

    public class IntroductionBrokerRequestMementoMap : ClassMap<IntroductionBrokerRequestMemento>
    {
        public IntroductionBrokerRequestMementoMap()
        {
            // MapAsDictionary reads and writes the whole dictionary at once. The initializer means
            // a freshly constructed memento starts with an empty dictionary rather than null.
            MapAsDictionary(nameof(IntroductionBrokerRequestMemento.BecomeIntroductionBrokerRequested), m => m.BecomeIntroductionBrokerRequested,
                (m, value) => m.BecomeIntroductionBrokerRequested = value);
        }
    }
}
