/*
 * Header entry for one group of economic events. It shows the group's date in user time with a "dd
 * MMMM" title, both fixed at construction. Dispose only sets a flag; a second call logs a
 * developer error and returns.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.EconomicCalendar;
using Mobile.ViewModels.Base;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    [Export(InstanceKind.MultiInstancePerCompositionContainer, typeof(IHeaderNewsInfoViewModel))]
    public class HeaderNewsInfoViewModel : ViewModel, IHeaderNewsInfoViewModel
    {
        private bool _disposed;

        public HeaderNewsInfoViewModel(IEconomicEventGroupInfo economicEventGroupInfo)
        {
            Date = economicEventGroupInfo.DateUserTime;

            // The title is formatted once with the culture active at construction and is not
            // rebuilt afterwards.
            Title = Date.ToString("dd MMMM");
        }

        public DateTime Date { get; }
        public string Title { get; }

        public void Dispose()
        {
            if (_disposed)
            {
                _logger.DevError($"CTXM-9487 Double dispose is prohibited for {this.GetType().Name}");
                return;
            }

            _disposed = true;
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(HeaderNewsInfoViewModel));
        
    }
}
