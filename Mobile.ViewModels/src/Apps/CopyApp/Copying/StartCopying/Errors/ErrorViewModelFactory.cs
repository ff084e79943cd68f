/*
 * Maps each listed start-copy rule kind to a warning view model that carries that kind's message;
 * any other kind throws.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Errors
{
    /// <summary>
    /// Registered as a single shared instance; it holds no fields of its own.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IErrorViewModelFactory))]
    public class ErrorViewModelFactory : WarningViewModelFactoryBase, IErrorViewModelFactory
    {
        public IWarningViewModel CreateErrorViewModel(StartCopyRuleKind startCopyRuleKind)
        {
            // The message comes from the base class lookup before the switch runs, so the lookup
            // also happens for a kind that then throws.
            var message = GetMessage(startCopyRuleKind);

            switch (startCopyRuleKind)
            {
                case StartCopyRuleKind.EquityIsUnknown:
                case StartCopyRuleKind.UsedMoreThanPossible:
                case StartCopyRuleKind.AmountIsZero:
                case StartCopyRuleKind.AmountIsLessThanMinimum:
                case StartCopyRuleKind.AmountIsGreaterThanMaximum:
                case StartCopyRuleKind.AvailableAmountIsNotEnough:
                case StartCopyRuleKind.StopOutLevelIsLessThreshold:
                case StartCopyRuleKind.StrategyHasNoAccessToMarketData:
                case StartCopyRuleKind.AmountValueIsIncorrect:
                case StartCopyRuleKind.SelectedAccountAlreadyCopiesThisStrategyProvider:
                case StartCopyRuleKind.LiquidationPendingBecauseOfProhibitedLeverageChange:
                case StartCopyRuleKind.EquityStopLossWasNotYetSet:
                case StartCopyRuleKind.EquityStopLossWasSetLessThanRequested:
                    // Every listed kind gets the same construction; only the message differs
                    // between them.
                    return new WarningViewModel(message, true, null);

                default:
                    // Kinds not listed, including any added to the enum later, end up here and
                    // throw.
                    throw new ArgumentOutOfRangeException(nameof(startCopyRuleKind), startCopyRuleKind, null);
            }
        }
    }
}
