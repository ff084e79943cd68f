/*
 * Holds a collapsible group of indicator items for the add-indicator list. It takes a display
 * name, an initial expanded state and a fixed item array, and exposes that array as the base
 * class's items. When disposed, it disposes every item before disposing itself.
 */
using System.Collections.Generic;
using Core.Tools.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public class AddIndicatorGroupViewModel : ExpandableViewModelBase<IIndicatorItemViewModelBase>, IAddIndicatorGroupViewModel
    {
        private readonly IIndicatorItemViewModelBase[] _items;

        public AddIndicatorGroupViewModel(string name, bool isExpanded, IIndicatorItemViewModelBase[] items, IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(mobileRelayCommandFactory)
        {
            _items = items;
            Name = name;
            IsExpanded = isExpanded;
        }

        public override IEnumerable<IIndicatorItemViewModelBase> Items => _items;

        public string Name { get; }

        public override void Dispose()
        {
            _items.DisposeAll();
            base.Dispose();
        }
    }
}
