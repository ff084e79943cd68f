/*
 * Turns a blotter item carrying an account-created payload into an AccountCreatedItem, with no
 * awaiting. The item id, timestamp and type name come from the outer proto item. The trader login,
 * live flag, deposit currency, leverage and account type come from the payload.
 */
using System.Threading.Tasks;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Extensions;
using Core.Protobuf.Blotter;
using Core.Protobuf.Common.Extensions;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Infrastructure.Server.Extensions;

namespace Mobile.Infrastructure.Blotter.Translators
{
    /// <summary>
    /// ProtoItemType and DomainItemTypes declare which proto item type and which domain item types
    /// this translator is paired with.
    /// </summary>
    public class BlotterAccountCreatedEventTranslator : BlotterPayloadTranslatorBase<ProtoBlotterAccountCreateItem>
    {
        public override ProtoBlotterItemType ProtoItemType { get; } =
            ProtoBlotterItemType.AccountCreated;

        public override BlotterItemType[] DomainItemTypes { get; } =
            { AccountCreatedItem.BlotterItemType };

        protected override Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem,
                                                             ProtoBlotterAccountCreateItem payload,
                                                             IPublicCancellationToken cancellationToken)
        {
            // No async work is needed, so the finished item is wrapped in an already completed
            // task. The leverage is converted with ToMoneyFromCents, and the account type is
            // mapped with ToAccountType.
            return Task.FromResult<IBlotterItem>(
                new AccountCreatedItem(
                    protoBlotterItem.ItemId,
                    UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp),
                    protoBlotterItem.ItemType.ToString(),
                    payload.TraderLogin,
                    payload.Live,
                    payload.DepositCurrency,
                    payload.LeverageInCents.ToMoneyFromCents(),
                    payload.TraderAccountType.ToAccountType()));
        }
    }
}
