/*
 * Header item for a broker executions group, holding only the key given at construction.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Copying.Grouping
{
    public class ItemsGroupHeaderViewModel
    {
        public ItemsGroupHeaderViewModel(BrokerExecutionsGroup key)
        {
            Key = key;
        }

        public BrokerExecutionsGroup Key { get; }
    }
}
