/*
 * Checks which pop-up the trade pop-ups supervisor raises when orders leave the pending-order
 * repository. The repository's Items is a real collection, and its update event is never raised,
 * so only the removals drive the supervisor. The pop-up factory logs every CreateSuccess call as
 * "title: text". Dependencies the test does not reach are passed as null.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Threading;
using Mobile.Domain.Application.Events.Simple;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;
using Mobile.LocalizedStrings;
using Mobile.Tests.Apps;
using Mobile.ViewModels.Notifications.PopupNotifications;
using Xunit;

namespace Mobile.Tests.ViewModels
{
    /// <summary>The trade pop-ups' supervisor: what an order that leaves the pending orders announces.</summary>
    public class TradePopupsTests
    {
        [Fact]
        public void An_order_that_expires_is_told_as_expired_and_a_cancelled_one_is_not()
        {
            var orders = new RepositoryItemsCollection<IOrder>(ThreadKind.NotImportant);
            var shown = new List<string>();
            // Each success pop-up the supervisor asks for is logged as its first two arguments
            // joined by a colon, and a blank pop-up is handed back.
            var popups = Fake.Of<ISingleStatePopupNotificationFactory>(("CreateSuccess", (Func<object[], object>)(args =>
            {
                shown.Add(args[0] + ": " + args[1]);
                return Fake.Of<ISingleStatePopupNotification>();
            })));
            var repository = Fake.Of<IPendingOrderRepository>(("Items", orders),
                ("OrderUpdatedEvent", new SimpleEvent<OrderUpdatedEventArgs>(ThreadKind.NotImportant)));
            // The supervisor is disposed when the test ends.
            using var supervisor = new MobileTradePopupsSupervisor(Fake.Of<ITradingCommandService>(), repository,
                Fake.Of<IPositionRepository>(), null, null, null, null, popups, null);

            var cancelled = Fake.Of<IOrder>(("Id", 7L), ("Status", OrderStatus.Canceled));
            var expired = Fake.Of<IOrder>(("Id", 8L), ("Status", OrderStatus.Expired));
            // Both orders are added first, so that each removal below is an order leaving the
            // pending list.
            orders.AddRange(new[] { cancelled, expired });
            // The cancelled order goes first, then the expired one.
            orders.Remove(cancelled);
            orders.Remove(expired);

            // Only the expired order, id 8, is announced, with the expired title and its formatted
            // text. The cancelled one adds nothing to the list.
            Assert.Equal(new[] { MobileStrings.OrderExpired + ": " + string.Format(MobileStrings.Trading_YourOrderWithID_0_has_expired, 8L) }, shown);
        }
    }
}
