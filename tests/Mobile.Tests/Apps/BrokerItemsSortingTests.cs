/*
 * Sorts group headers and broker items in one list by broker execution id, checked with an
 * item-only comparer. Items are interface fakes that answer only their execution; the header takes
 * its id from the group's first execution.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Apps.CopyApp.Copying.Grouping;
using Xunit;

namespace Mobile.Tests.Apps
{
    /// <summary>Group headers, broker items and footers sort together by broker execution id.</summary>
    public class BrokerItemsSortingTests
    {
        private static IBrokerExecution Execution(long id) => Fake.Of<IBrokerExecution>(("BrokerExecutionId", id));

        private static IBrokerItemViewModel Item(long id) => Fake.Of<IBrokerItemViewModel>(("BrokerExecution", Execution(id)));

        [Fact]
        public void A_header_whose_id_lies_between_two_items_sorts_between_them()
        {
            var item3 = Item(3);
            var item7 = Item(7);
            // The header's group is built from execution 5, so the header's sort key lies between
            // the items' keys 3 and 7.
            var header5 = new ItemsGroupHeaderViewModel(new BrokerExecutionsGroup(Execution(5), new[] { Execution(5) }));
            var items = new List<object> { item7, header5, item3 };

            // The list starts out of order (7, 5, 3), so only the comparer can produce the
            // expected order 3, 5, 7.
            items.Sort(new BrokerViewModelItemsComparer());

            Assert.Equal(new object[] { item3, header5, item7 }, items);
        }
    }
}
