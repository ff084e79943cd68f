/*
 * Validates the US tax-citizen choice. A selected value of true produces the localized notice that
 * services are not offered to US citizens. False, or no selection (null), passes with no error.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using Mobile.ViewModels.Kyc.Properties.Selectable.Factories;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties.Validation
{
    [Export(InstanceKind.Instance, typeof(IUsTaxCitizenValidator))]
    public class UsTaxCitizenValidator : MobileValidatorBase<IKycProfileListPropertyViewModel<bool?>>, IUsTaxCitizenValidator
    {
        public UsTaxCitizenValidator()
        {
            AddRule(
                nameof(IKycProfileListPropertyViewModel<bool?>.SelectedValue),
                vm => vm.SelectedValue == true ? MobileStrings.PleaseNoteThatWeDoNotOfferOurServicesToUsCitizens : null);
        }
    }
}
