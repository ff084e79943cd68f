/*
 * Exposes a position's comment, label and formatted channel as display strings for a details card,
 * with Dash passed to ToValueOrDefault as the fallback text. Comment and Label are cached
 * calculated fields that the position's Updated event refreshes through UpdateProperties, while
 * Channel is formatted on every read. Dispose must be called to detach from the position's event.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    public class PositionDetailsAdditionalInfoCardViewModel : ViewModel, IPositionDetailsAdditionalInfoCardViewModel
    {
        private const string Dash = "—";
        private readonly IChannelFormatter _channelFormatter;
        private readonly ICalculatedField<string> _commentField;
        private readonly ICalculatedField<string> _labelField;

        private readonly IPosition _position;

        public PositionDetailsAdditionalInfoCardViewModel(IPosition position,
                                                          IChannelFormatter channelFormatter,
                                                          IBuildConfiguration buildConfiguration)
        {
            _position = position;
            _position.Updated += OnPositionUpdated;

            _channelFormatter = channelFormatter;
            // The lambdas read _position when the field evaluates, so each Refresh sees the
            // position's current Comment and Label rather than values captured at construction.
            _commentField = this.CreateCalculatedField(nameof(Comment), () => _position.Comment.ToValueOrDefault(Dash));
            _labelField = this.CreateCalculatedField(nameof(Label), () => _position.Label.ToValueOrDefault(Dash));
            // Hidden for Elronex broker builds. It is set once here from the build configuration.
            IsChannelVisible = !buildConfiguration.IsElronexBroker;
        }

        public string Label => _labelField.Value;

        /// <summary>
        /// Not backed by a calculated field, so UpdateProperties does not touch it; each read
        /// formats Channel and AdditionalChannel afresh.
        /// </summary>
        public string Channel => _channelFormatter.Format(_position.Channel, _position.AdditionalChannel).ToValueOrDefault(Dash);

        public string Comment => _commentField.Value;

        public bool IsChannelVisible { get; set; }

        private void OnPositionUpdated(IPosition obj)
        {
            UpdateProperties();
        }

        public void UpdateProperties()
        {
            _commentField.Refresh();
            _labelField.Refresh();
        }

        public void Dispose()
        {
            // Without this, the position's Updated event keeps a reference to this view model and
            // keeps calling UpdateProperties after the card is gone.
            _position.Updated -= OnPositionUpdated;
        }
    }
}
