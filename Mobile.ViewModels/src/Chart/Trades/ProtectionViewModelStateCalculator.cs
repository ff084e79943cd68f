/*
 * Maps selection, presence of a protection price and modifiability to one display state.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Trades
{
    [Export(InstanceKind.SingleForScope, Scopes.Chart, typeof(IProtectionViewModelStateCalculator))]
    public class ProtectionViewModelStateCalculator : IProtectionViewModelStateCalculator
    {
        public ProtectionViewModelState GetState(bool isSelected, double? protectionPrice, bool canModifyProtection)
        {
            // Selected: no price gives NotExistedVisible, a price that cannot be modified gives
            // InvalidExpanded, and otherwise Dragging. Not selected: a price gives ExistedVisible,
            // and no price gives NotExistedNotVisible. For example, (true, 1.2, false) gives
            // InvalidExpanded.
            if (isSelected)
            {
                if (!protectionPrice.HasValue)
                    return ProtectionViewModelState.NotExistedVisible;
                if (!canModifyProtection)
                    return ProtectionViewModelState.InvalidExpanded;
                return ProtectionViewModelState.Dragging;
            }

            return protectionPrice.HasValue ? ProtectionViewModelState.ExistedVisible : ProtectionViewModelState.NotExistedNotVisible;
        }
    }
}
