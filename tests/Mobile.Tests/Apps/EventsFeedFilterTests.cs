/*
 * Checks that BlotterTranslatorsMap.ToProtoTypes turns each domain item type into its server type,
 * one to one and in input order.
 */
using Core.Protobuf.Blotter;
using Mobile.Domain.Blotter.Events;
using Mobile.Infrastructure.Blotter.Translators;
using Xunit;

namespace Mobile.Tests.Apps
{
    /// <summary>The events feed's filter as the server gets it: the kinds the user unchecks become the server's excluded types.</summary>
    public class EventsFeedFilterTests
    {
        [Fact]
        public void Unchecking_transactions_excludes_deposits_and_withdrawals_but_not_the_brokers_messages()
        {
            // ToProtoTypes uses none of the eight constructor arguments, so nulls are enough here.
            var map = new BlotterTranslatorsMap(null, null, null, null, null, null, null, null);

            var excluded = map.ToProtoTypes(new[]
            {
                BlotterItemType.DepositRequest, BlotterItemType.ManagerProfitDeposit,
                BlotterItemType.WithdrawalRequest, BlotterItemType.ManagerFeeWithdrawal
            });

            // The sequence comparison is order-sensitive, so each input maps to the server type at
            // the same position. No other type is added, such as the broker's messages.
            Assert.Equal(new[]
            {
                ProtoBlotterItemType.Deposit, ProtoBlotterItemType.CopyReceivedCommissions,
                ProtoBlotterItemType.PAYMENT_WITHDRAWAL, ProtoBlotterItemType.CopyPaidCommissions
            }, excluded);
        }
    }
}
