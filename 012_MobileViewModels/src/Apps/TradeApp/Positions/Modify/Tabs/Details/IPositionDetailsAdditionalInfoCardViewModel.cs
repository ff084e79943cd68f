using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Messages.EmailSending;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    public interface IPositionDetailsAdditionalInfoCardViewModel : IViewModel
    {
        string Label { get; }
        string Channel { get; }
        string Comment { get; }
        /// <summary>
        /// Only channel visibility is settable; the texts are read-only.
        /// </summary>
        bool IsChannelVisible { get; set; }
    }
}
