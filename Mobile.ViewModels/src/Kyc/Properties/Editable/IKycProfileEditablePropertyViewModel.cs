/*
 * Adds a typed, settable Value to the common KYC property contract.
 */
using Core.Tools.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable
{
    public interface IKycProfileEditablePropertyViewModel<TValue> : IKycProfilePropertyViewModel
    {
        TValue Value { get; set; }
    }
}
