/*
 * Shows a symbol's state to the user as an information popup whose title is the localized symbol
 * status string and whose text is the state's tooltip.
 */
using Core.Container.Attributes;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Symbols
{
    [Export(typeof(ISymbolStateDescriptionService))]
    public class SymbolStateDescriptionService : ISymbolStateDescriptionService
    {
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;

        public SymbolStateDescriptionService(ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory)
        {
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
        }

        #region ISymbolStateDescriptionService Members
        public void DescribeSymbolState(SymbolState symbolState)
        {
            // The popup is created and shown in a single expression, and the service keeps no
            // handle to it afterwards.
            _singleStatePopupNotificationFactory.CreateInformation(MobileStrings.SymbolStatus, symbolState.ToToolTip()).Show();
        }
        #endregion
    }
}
