/*
 * The contract for a selectable KYC property. It offers bindable options, a settable selected
 * option, the selected underlying value, and a command for making a selection.
 */
using Core.Binding.Core;
using System.Collections.Generic;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
    public interface IKycProfileListPropertyViewModel : IKycProfilePropertyViewModel
    {
        IEnumerable<IListOptionViewModel> Options { get; }

        IListOptionViewModel Selected { get; set; }

        /// <summary>
        /// The untyped counterpart of the generic SelectedValue, for callers that lack the type
        /// argument.
        /// </summary>
        object SelectedObject { get; }

        IMobileCommand SelectCommand { get; }
    }
}
