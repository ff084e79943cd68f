/*
 * A plain boolean profile property. It forwards the title getter, group id, value adapter,
 * validator and validation adapter factory to the editable base and adds no behaviour of its own.
 */
using System;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
     public class KycProfileBooleanPropertyViewModel : KycProfileEditablePropertyViewModel<bool>, IKycProfileBooleanPropertyViewModel
    {
        public KycProfileBooleanPropertyViewModel(
            object model,
            Func<string> titleGetter,
            int? groupId,
            IKycProfileValueAdapter<bool> valueAdapter,
            IAbstractValidator validator,
            IValidationAdapterFactory validationAdapterFactory)
            : base(titleGetter, groupId, valueAdapter, validator, validationAdapterFactory)
        {
        }
    }
}
