/*
 * Shared base for broker-message blotter items: it stores the message, exposes the title, an
 * optional image, an adjusted summary and a details command, and leaves the details navigation to
 * each subclass through ShowDetails.
 */
using Core.Binding.Core;
using Core.Binding.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events.BrokerMessages;
using Mobile.Domain.Blotter.Events.FxStreetNews;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Commands.Navigation;
using System;
using Core.Container;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    public abstract class BrokerNewsItemViewModelBase : BlotterItemViewModelBase
    {
        protected readonly IBlotterNewsItem BrokerMessageNewsItem;

        protected BrokerNewsItemViewModelBase(
            IBlotterNewsItem brokerMessageNewsItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IFactory<string, IImageViewModel> imageViewModelFactory,
            IAnalyticService analyticService,
            INavigationCommandFactory navigationCommandFactory
        ) : base(brokerMessageNewsItem, blotterTimeValueSourceFactory, analyticService)
        {
            BrokerMessageNewsItem = brokerMessageNewsItem;
            Title = brokerMessageNewsItem.Title;
            
            // An image view model is made only for a non-blank URL, so ImageViewModel stays null
            // for missing or whitespace URLs.
            if (!string.IsNullOrWhiteSpace(brokerMessageNewsItem.ImageUrl))
                ImageViewModel = imageViewModelFactory.Create(brokerMessageNewsItem.ImageUrl);

            // The command calls the abstract ShowDetails, so each subclass chooses the page to
            // open.
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
            Summary = AdjustSummary(BrokerMessageNewsItem.Summary);
        }

        public string Title { get; }
        public IImageViewModel? ImageViewModel { get; }
        public string Summary { get; }
        public IMobileCommand ShowDetailsCommand { get; }

        /// <summary>
        /// Null or empty gives an empty string; otherwise the text is trimmed and gets an ellipsis
        /// unless it already ends with a period, so " Rates rise " becomes "Rates rise..." and
        /// "Rates rose." stays as is.
        /// </summary>
        private static string AdjustSummary(string? summary)
        {
            if (summary.IsNullOrEmpty())
                return string.Empty;

            summary = summary.Trim();

            if (summary.EndsWith("."))
                return summary;
            return summary + "...";
        }

        protected abstract void ShowDetails();

        public override void Dispose()
        {
            ShowDetailsCommand.Dispose();
            ImageViewModel?.Dispose();
            base.Dispose();
        }
    }
}
