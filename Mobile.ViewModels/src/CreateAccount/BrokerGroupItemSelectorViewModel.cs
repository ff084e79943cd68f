/*
 * Transient selector item that only exposes the title given to its constructor.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.CreateAccount
{
    [Export(InstanceKind.Transient, typeof(IBrokerGroupItemSelectorViewModel))]
    public class BrokerGroupItemSelectorViewModel : IBrokerGroupItemSelectorViewModel
    {
        public BrokerGroupItemSelectorViewModel(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
