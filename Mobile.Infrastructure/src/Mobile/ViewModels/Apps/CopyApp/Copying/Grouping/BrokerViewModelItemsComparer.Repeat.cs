/*
 * Orders the rows of a grouped list (group headers, broker items and group footers) by broker
 * execution id, ascending. Headers and items use the id of their single BrokerExecution. A footer
 * uses the id of the first entry in its key's BrokerExecutions, or -1 when that list is empty. The
 * object overload is the IComparer<object> entry point: it pattern-matches both arguments and
 * hands them to one of nine typed overloads. Since every case comes down to comparing ids, a
 * header, an item and a footer with equal ids compare as 0, and their relative place is left to
 * whatever sorts with this comparer.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Grouping
{
    /// <summary>
    /// Declares one overload for each ordered pair of the three row types, so callers holding typed
    /// rows can skip the type switch in the object overload.
    /// </summary>
    public interface IBrokerViewModelItemsComparer : IComparer<object>
    {
        int Compare(ItemsGroupHeaderViewModel x, IBrokerItemViewModel y);

        int Compare(IBrokerItemViewModel x, ItemsGroupHeaderViewModel y);

        int Compare(IBrokerItemViewModel x, IBrokerItemViewModel y);

        int Compare(ItemsGroupFooterViewModel x, IBrokerItemViewModel y);

        int Compare(IBrokerItemViewModel x, ItemsGroupFooterViewModel y);

        int Compare(ItemsGroupHeaderViewModel x, ItemsGroupHeaderViewModel y);

        int Compare(ItemsGroupHeaderViewModel x, ItemsGroupFooterViewModel y);

        int Compare(ItemsGroupFooterViewModel x, ItemsGroupHeaderViewModel y);

        int Compare(ItemsGroupFooterViewModel x, ItemsGroupFooterViewModel y);
    }

    public class BrokerViewModelItemsComparer : IBrokerViewModelItemsComparer
    {
        /// <summary>
        /// Ascending, like the rest: for header 5 and item 7, 5.CompareTo(7) = -1, so the header
        /// ranks before item 7 but after item 3.
        /// </summary>
        public int Compare(ItemsGroupHeaderViewModel x, IBrokerItemViewModel y)
        {
            var groupId = x.Key.BrokerExecution.BrokerExecutionId;

            var itemId = y.BrokerExecution.BrokerExecutionId;

            return groupId.CompareTo(itemId);
        }

        /// <summary>
        /// Mirror of header against item: item 7 against header 5 gives 7.CompareTo(5) = 1, so the
        /// item ranks after the header.
        /// </summary>
        public int Compare(IBrokerItemViewModel x, ItemsGroupHeaderViewModel y)
        {
            var itemId = x.BrokerExecution.BrokerExecutionId;

            var groupId = y.Key.BrokerExecution.BrokerExecutionId;

            return itemId.CompareTo(groupId);
        }

        /// <summary>
        /// Plain id order: items 3 and 7 give -1, and equal ids give 0.
        /// </summary>
        public int Compare(IBrokerItemViewModel x, IBrokerItemViewModel y)
        {
            var xId = x.BrokerExecution.BrokerExecutionId;

            var yId = y.BrokerExecution.BrokerExecutionId;

            return xId.CompareTo(yId);
        }

        /// <summary>
        /// Footer against item: the footer's id is the first entry of its executions.
        /// </summary>
        public int Compare(ItemsGroupFooterViewModel x, IBrokerItemViewModel y)
        {
            // An empty BrokerExecutions falls back to -1. Footer -1 against item 0 gives -1, so an
            // empty footer ranks before every item with a non-negative id.
            var groupId = x.Key.BrokerExecutions.Count > 0 ? x.Key.BrokerExecutions[0].BrokerExecutionId : -1;

            var itemId = y.BrokerExecution.BrokerExecutionId;

            return groupId.CompareTo(itemId);
        }

        /// <summary>
        /// Only index 0 of the footer's executions counts; later entries never affect the order.
        /// </summary>
        public int Compare(IBrokerItemViewModel x, ItemsGroupFooterViewModel y)
        {
            var itemId = x.BrokerExecution.BrokerExecutionId;

            var groupId = y.Key.BrokerExecutions.Count > 0 ? y.Key.BrokerExecutions[0].BrokerExecutionId : -1;

            return itemId.CompareTo(groupId);
        }

        /// <summary>
        /// Headers read the single Key.BrokerExecution, whereas footers read the first entry of the
        /// Key.BrokerExecutions list.
        /// </summary>
        public int Compare(ItemsGroupHeaderViewModel x, ItemsGroupHeaderViewModel y)
        {
            var xId = x.Key.BrokerExecution.BrokerExecutionId;

            var yId = y.Key.BrokerExecution.BrokerExecutionId;

            return xId.CompareTo(yId);
        }

        /// <summary>
        /// Ascending, like header against item: for header 5 and footer 8, 5.CompareTo(8) = -1, so
        /// the header ranks before the footer.
        /// </summary>
        public int Compare(ItemsGroupHeaderViewModel x, ItemsGroupFooterViewModel y)
        {
            var xId = x.Key.BrokerExecution.BrokerExecutionId;

            var yId = y.Key.BrokerExecutions.Count > 0 ? y.Key.BrokerExecutions[0].BrokerExecutionId : -1;

            return xId.CompareTo(yId);
        }

        /// <summary>
        /// Mirror of header against footer: footer 8 against header 5 gives 8.CompareTo(5) = 1.
        /// </summary>
        public int Compare(ItemsGroupFooterViewModel x, ItemsGroupHeaderViewModel y)
        {
            var xId = x.Key.BrokerExecutions.Count > 0 ? x.Key.BrokerExecutions[0].BrokerExecutionId : -1;

            var yId = y.Key.BrokerExecution.BrokerExecutionId;

            return xId.CompareTo(yId);
        }

        /// <summary>
        /// Two footers with empty lists both take -1 and compare equal.
        /// </summary>
        public int Compare(ItemsGroupFooterViewModel x, ItemsGroupFooterViewModel y)
        {
            var xId = x.Key.BrokerExecutions.Count > 0 ? x.Key.BrokerExecutions[0].BrokerExecutionId : -1;

            var yId = y.Key.BrokerExecutions.Count > 0 ? y.Key.BrokerExecutions[0].BrokerExecutionId : -1;

            return xId.CompareTo(yId);
        }

        /// <summary>
        /// Dispatches on both runtime types. C# takes the first matching case, so the header case
        /// is tested before IBrokerItemViewModel, and if one object matched both, the header
        /// overload would win. When both are null, the result is 0.
        /// </summary>
        public int Compare(object x, object y)
        {
            switch (x)
            {
                case null:
                {
                    switch (y)
                    {
                        case null:
                            return 0;

                        case ItemsGroupHeaderViewModel itemsGroupHeaderViewModel:
                            // A null x is cast to the type of y's overload so that C# binds to
                            // that typed overload rather than to this one again.
                            return Compare((ItemsGroupHeaderViewModel)null, itemsGroupHeaderViewModel);

                        case IBrokerItemViewModel brokerItemViewModel:
                            return Compare((IBrokerItemViewModel)null, brokerItemViewModel);

                        case ItemsGroupFooterViewModel itemsGroupFooterViewModel:
                            return Compare((ItemsGroupFooterViewModel)null, itemsGroupFooterViewModel);
                    }

                    break;
                }

                case ItemsGroupHeaderViewModel itemsGroupHeaderViewModel:
                {
                    switch (y)
                    {
                        case null:
                            // The cast null picks the header-header overload; the other branches
                            // below pick overloads the same way.
                            return Compare(itemsGroupHeaderViewModel, (ItemsGroupHeaderViewModel)null);

                        case ItemsGroupHeaderViewModel groupHeader:
                            return Compare(itemsGroupHeaderViewModel, groupHeader);

                        case IBrokerItemViewModel brokerItemViewModel:
                            return Compare(itemsGroupHeaderViewModel, brokerItemViewModel);

                        case ItemsGroupFooterViewModel itemsGroupFooterViewModel:
                            return Compare(itemsGroupHeaderViewModel, itemsGroupFooterViewModel);
                    }

                    break;
                }

                case IBrokerItemViewModel brokerItemViewModel:
                {
                    switch (y)
                    {
                        case null:
                            return Compare(brokerItemViewModel, (IBrokerItemViewModel)null);

                        case ItemsGroupHeaderViewModel groupHeader:
                            return Compare(brokerItemViewModel, groupHeader);

                        case IBrokerItemViewModel itemViewModel:
                            return Compare(brokerItemViewModel, itemViewModel);

                        case ItemsGroupFooterViewModel itemsGroupFooterViewModel:
                            return Compare(brokerItemViewModel, itemsGroupFooterViewModel);
                    }

                    break;
                }

                case ItemsGroupFooterViewModel itemsGroupFooterViewModel:
                {
                    switch (y)
                    {
                        case null:
                            return Compare(itemsGroupFooterViewModel, (ItemsGroupFooterViewModel)null);

                        case ItemsGroupHeaderViewModel groupHeader:
                            return Compare(itemsGroupFooterViewModel, groupHeader);

                        case IBrokerItemViewModel brokerItemViewModel:
                            return Compare(itemsGroupFooterViewModel, brokerItemViewModel);

                        case ItemsGroupFooterViewModel itemsGroupFooterViewModel1:
                            return Compare(itemsGroupFooterViewModel, itemsGroupFooterViewModel1);
                    }

                    break;
                }
            }

            // Reached when either argument is of none of the three row types, or x is null and y
            // is of another type. Such pairs return -1, so x ranks first.
            return -1;
        }
    }
}
