/*
 * Groups the property view models of one section group in an observable list. Callers change the
 * list only through the add and remove methods, and the UI reads it through a UI-thread wrapper.
 * Every list change is re-raised from CollectionChanged with this view model as the sender.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Core.Tools.Threading;
using Mobile.Domain.Application;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Kyc.Properties;

namespace Mobile.ViewModels.Kyc.Sections
{
    /// <summary>
    /// The properties of one group of a section, shown together; the UI reads them through a
    /// UI-thread copy.
    /// </summary>
    public class GroupedPropertiesViewModel : ViewModel, IGroupedPropertiesViewModel
    {
        private readonly ObservableCollection<IKycProfilePropertyViewModel> _properties = new ObservableCollection<IKycProfilePropertyViewModel>();

        public GroupedPropertiesViewModel(int? groupId)
        {
            GroupId = groupId;
            // The wrapper is built over the same list, so changes made here reach the UI through
            // it.
            Properties = new UIThreadCollection<IKycProfilePropertyViewModel>(RootResolver.Instance.Resolve<IUIThreadDispatcher>(), _properties);
            _properties.CollectionChanged += OnPropertiesChanged;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public int? GroupId { get; }

        public IUIThreadCollection<IKycProfilePropertyViewModel> Properties { get; }

        public void AddProperty(IKycProfilePropertyViewModel property, int? index = null)
        {
            // An index from 0 to Count inclusive inserts at that position; any other index, or
            // none, appends. With Count 2, index 2 inserts at the end, while index 5 or -1
            // appends.
            if (index.HasValue && index.Value >= 0 && index.Value <= _properties.Count)
            {
                _properties.Insert(index.Value, property);
            }
            else
            {
                _properties.Add(property);
            }
        }

        public void RemoveProperty(IKycProfilePropertyViewModel property)
        {
            _properties.Remove(property);
        }

        public bool IsContainProperty(IKycProfilePropertyViewModel property)
        {
            return _properties.Contains(property);
        }

        public int IndexOfProperty(IKycProfilePropertyViewModel property)
        {
            return _properties.IndexOf(property);
        }

        public int CountProperties()
        {
            return _properties.Count;
        }

        private void OnPropertiesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Passes the original event arguments through, replacing only the sender.
            CollectionChanged?.Invoke(this, e);
        }
    }
}
