/*
 * Declares an editable KYC section that holds its properties both as a flat list and as groups,
 * with a continue command and method. The file also declares the group contract, which owns its
 * own property list and supports add, remove, membership, index and count operations.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Kyc.Properties;

namespace Mobile.ViewModels.Kyc.Sections
{
    public interface IEditableKycSectionViewModel : IKycProfileSectionViewModel
    {
        UIThreadCollection<IKycProfilePropertyViewModel> Properties { get; }

        UIThreadCollection<IGroupedPropertiesViewModel> GroupedProperties { get; }

        IMobileCommand ContinueCommand { get; }

        void ContinueToNextSection();
    }

    public interface IGroupedPropertiesViewModel : INotifyPropertyChanged, INotifyCollectionChanged
    {
        /// <summary>
        /// The id is nullable, so a group can exist without one.
        /// </summary>
        int? GroupId { get; }

        IUIThreadCollection<IKycProfilePropertyViewModel> Properties { get; }

        /// <summary>
        /// The index is optional. When it is null, placement is left to the implementation.
        /// </summary>
        void AddProperty(IKycProfilePropertyViewModel property, int? index = null);

        void RemoveProperty(IKycProfilePropertyViewModel property);

        bool IsContainProperty(IKycProfilePropertyViewModel property);

        int IndexOfProperty(IKycProfilePropertyViewModel property);

        int CountProperties();
    }
}
