/*
 * Binds a profile text field. The editable base handles the value, dirtiness and warnings; this
 * type only adds the input kind fixed at creation.
 */
using System;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    public class KycProfileStringPropertyViewModel : KycProfileEditablePropertyViewModel<string>, IKycProfileStringPropertyViewModel
    {
        public KycProfileStringPropertyViewModel(Func<string> titleGetter, int? groupId, StringPropertyKind kind,
            IKycProfileValueAdapter<string> valueAdapter, IAbstractValidator validator, IValidationAdapterFactory validationAdapterFactory)
            : base(titleGetter, groupId, valueAdapter, validator, validationAdapterFactory)
        {
            Kind = kind;
        }

        /// <summary>
        /// Kind never changes after construction. For example, CreatePhone passes Phone and
        /// CreateZip passes SingleLineNoCapText.
        /// </summary>
        public StringPropertyKind Kind { get; }
    }
}
