/*
 * Filter option that reads and sets one or more blotter item types as a single checkbox by passing
 * the whole type array to the filter. Title is fixed at construction, so TitleChanged is never
 * raised, and Dispose is empty because nothing is subscribed.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Blotter.Events;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public class TypeFilterOption : IFilterOption
    {
        private readonly IMutableFilter _filter;
        private readonly BlotterItemType[] _itemTypes;

        public TypeFilterOption(IMutableFilter filter, string title, params BlotterItemType[] itemTypes)
        {
            _filter = filter;
            // The array is kept as passed; the same reference goes to every filter read and write.
            _itemTypes = itemTypes;
            Title = title;
        }

        public string Title { get; }

        public bool Value
        {
            get { return _filter.GetTypeOptionValue(_itemTypes); }
            set
            {
                // Equal writes return early, so ValueChanged is raised only when the filter's
                // value for these types actually changes.
                if (Value == value)
                    return;

                _filter.SetTypeOptionValue(_itemTypes, value);
                ValueChanged.Raise();
            }
        }

        public void Dispose()
        {
        }

        public event Action TitleChanged;

        public event Action ValueChanged;
    }
}
