using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds
{
    /// <summary>
    /// No more than the follower has available to remove may be withdrawn; a zero amount (nothing
    /// entered) shows no error.
    /// </summary>
    [Export(InstanceKind.Transient, "Copy", typeof(IRemoveFundsAmountValidator))]
    public class RemoveFundsAmountValidator : MobileValidatorBase<IRemoveFundsViewModel>, IRemoveFundsAmountValidator
    {
        public RemoveFundsAmountValidator()
        {
            AddRule(nameof(IRemoveFundsViewModel.Amount), CheckThatAmountNotGreaterThanAvailable);
            AddDependentProperty(nameof(IRemoveFundsViewModel.AvailableToRemove));
        }

        private static string CheckThatAmountNotGreaterThanAvailable(IRemoveFundsViewModel model)
        {
            if (model.Amount == decimal.Zero || model.Amount <= model.AvailableToRemove)
            {
                return NoError;
            }

            return string.Format(MobileStrings.TheAmountMustBeLessOrEqualThan_0_, model.AvailableToRemoveString);
        }
    }
}
