/*
 * Filter option that turns one broker's messages on or off, keyed in the filter by broker name.
 * The title is the broker's short title from the repository, or the raw broker name when the
 * repository returns null. The constructor subscribes to the repository's readiness changes and
 * Dispose unsubscribes; each change raises TitleChanged so bound views read Title again.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public class BrokerMessageFilterOption : IFilterOption
    {
        private readonly string _brokerName;
        private readonly IBrokerShortTitleRepository _brokerShortTitleRepository;
        private readonly IMutableFilter _filter;

        public BrokerMessageFilterOption(IMutableFilter filter,
                                         string brokerName,
                                         IBrokerShortTitleRepository brokerShortTitleRepository)
        {
            _filter = filter;
            _brokerName = brokerName;
            _brokerShortTitleRepository = brokerShortTitleRepository;

            // Must be removed in Dispose; until then the repository keeps this option referenced.
            _brokerShortTitleRepository.IsReadyChanged += OnShortBrokerNamesIsReadyChanged;
        }

        /// <summary>
        /// Evaluated on every read; a null short title falls back to the broker name, and a later
        /// read after TitleChanged can return the short title.
        /// </summary>
        public string Title => _brokerShortTitleRepository.GetTitle(_brokerName) ?? _brokerName;

        public bool Value
        {
            get { return _filter.GetBrokerMessageValue(_brokerName); }
            set
            {
                // Skips writes equal to the current value, so ValueChanged fires only on a real
                // change.
                if (Value == value)
                    return;

                _filter.SetBrokerMessageValue(_brokerName, value);
                ValueChanged.Raise();
            }
        }

        public void Dispose()
        {
            _brokerShortTitleRepository.IsReadyChanged -= OnShortBrokerNamesIsReadyChanged;
        }

        public event Action TitleChanged;

        public event Action ValueChanged;

        private void OnShortBrokerNamesIsReadyChanged()
        {
            TitleChanged.Raise();
        }
    }
}
