/*
 * Resolves a numeric payload type to the protobuf message class that should decode it, for the
 * server common message set. A single switch maps each number from 100 through 188 to exactly one
 * message type. Any other number yields null instead of throwing, so the caller decides how to
 * treat an unknown payload. The module holds no fields, so calls do not depend on one another or
 * on their order.
 */
using System;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    /// <summary>
    /// Its only behaviour behind IProtobufTypesMapModule is the lookup below.
    /// </summary>
    public class CSMessagesMapModule : IProtobufTypesMapModule
    {
        /// <summary>
        /// Returns the Type for payloadType, or null when no case matches. Example: 176 returns
        /// ProtoAmendPositionSLTPReq, while 99 or 189 fall to default and return null. To add a
        /// message, add a case with an unused number and keep that number in step with the payload
        /// type value the class reports. C# rejects a duplicate case label.
        /// </summary>
        public Type TryGetProtoTypeFor(uint payloadType)
        {
            // Cases run in numeric order from 100 with no gaps. From 100 to 149 the type names are
            // also in ordinal alphabetical order, with Req/Res pairs next to each other. Changing
            // an existing number would make that payload resolve to a different class.
            switch (payloadType)
            {
                case 100: return typeof(ProtoBonusHistoryListReq);
                case 101: return typeof(ProtoBonusHistoryListRes);
                case 102: return typeof(ProtoCSBlotterExecutionEvent);
                case 103: return typeof(ProtoCalculateExpectedMarginReq);
                case 104: return typeof(ProtoCalculateExpectedMarginRes);
                case 105: return typeof(ProtoChangeBalanceByTraderReq);
                case 106: return typeof(ProtoChangeBalanceByTraderRes);
                case 107: return typeof(ProtoCurrentTickbarReq);
                // ProtoPositionDetailsRes sits here while its request, ProtoPositionDetailsReq, is
                // at 179. A request and its response need not be adjacent; the same holds for the
                // tickbar and price snapshot pairs.
                case 108: return typeof(ProtoDealOffsetListReq);
                case 109: return typeof(ProtoDealOffsetListRes);
                case 110: return typeof(ProtoDepthEvent);
                case 111: return typeof(ProtoExecutionEvent);
                case 112: return typeof(ProtoGSLScheduleChangedEvent);
                case 113: return typeof(ProtoGetAuthTokenReq);
                case 114: return typeof(ProtoGetLegalEntityByIdReq);
                case 115: return typeof(ProtoGetLegalEntityByIdRes);
                case 116: return typeof(ProtoGetRenkoReq);
                case 117: return typeof(ProtoGetRenkoRes);
                case 118: return typeof(ProtoGetTickDataReq);
                case 119: return typeof(ProtoGetTickDataRes);
                case 120: return typeof(ProtoGetTickbarsReq);
                case 121: return typeof(ProtoIntroducingBrokerDealListReq);
                case 122: return typeof(ProtoIntroducingBrokerDealListRes);
                case 123: return typeof(ProtoLightDealListReq);
                case 124: return typeof(ProtoLightDealListRes);
                case 125: return typeof(ProtoPingReq);
                case 126: return typeof(ProtoPositionDetailsRes);
                case 127: return typeof(ProtoProxyPingReq);
                case 128: return typeof(ProtoProxyPingRes);
                case 129: return typeof(ProtoRebateRateUpdatedEvent);
                case 130: return typeof(ProtoServerTimeReq);
                case 131: return typeof(ProtoServerTimeRes);
                // From here the names follow no alphabetical order, so new entries take the next
                // free number, 189, rather than being slotted in by name.
                case 132: return typeof(ProtoSessionDataReq);
                case 133: return typeof(ProtoSpotEvent);
                case 134: return typeof(ProtoSymbolAliasListReq);
                case 135: return typeof(ProtoSymbolAliasListRes);
                case 136: return typeof(ProtoSymbolHasChangesEvent);
                case 137: return typeof(ProtoTraderAuthRes);
                case 138: return typeof(ProtoTraderAuthTokenErrorRes);
                case 139: return typeof(ProtoTraderAuthTokenReq);
                case 140: return typeof(ProtoTraderAuthTokenRes);
                case 141: return typeof(ProtoTraderGetDealReq);
                case 142: return typeof(ProtoTraderGetDealRes);
                case 143: return typeof(ProtoTraderGetGSLScheduleReq);
                case 144: return typeof(ProtoTraderGetGSLScheduleRes);
                case 145: return typeof(ProtoTraderGetPriceSnapshotRes);
                case 146: return typeof(ProtoTraderLogoutReq);
                case 147: return typeof(ProtoTrendbarListReq);
                case 148: return typeof(ProtoTrendbarListRes);
                case 149: return typeof(ProtoUpdateRebateRateReq);
                case 150: return typeof(ProtoSymbolByIdReq);
                case 151: return typeof(ProtoSymbolByIdRes);
                case 152: return typeof(ProtoSymbolByNameReq);
                case 153: return typeof(ProtoSymbolByAliasReq);
                case 154: return typeof(ProtoSubscribeSpotQuotesReq);
                case 155: return typeof(ProtoUnsubscribeSpotQuotesReq);
                case 156: return typeof(ProtoAssetListReq);
                case 157: return typeof(ProtoAssetListRes);
                case 158: return typeof(ProtoAssetClassListReq);
                case 159: return typeof(ProtoAssetClassListRes);
                case 160: return typeof(ProtoTraderReq);
                case 161: return typeof(ProtoTraderRes);
                case 162: return typeof(ProtoTraderUpdatedEvent);
                case 163: return typeof(ProtoBalanceChangedEvent);
                case 164: return typeof(ProtoIntroducedTraderListReq);
                case 165: return typeof(ProtoIntroducedTraderListRes);
                case 166: return typeof(ProtoTraderGetPriceSnapshotReq);
                case 167: return typeof(ProtoGetTickbarsRes);
                case 168: return typeof(ProtoGetRangebarsReq);
                case 169: return typeof(ProtoGetRangebarsRes);
                case 170: return typeof(ProtoReconcileReq);
                case 171: return typeof(ProtoReconcileRes);
                case 172: return typeof(ProtoSymbolsListReq);
                case 173: return typeof(ProtoSymbolsListRes);
                case 174: return typeof(ProtoNewOrderReq);
                case 175: return typeof(ProtoClosePositionReq);
                case 176: return typeof(ProtoAmendPositionSLTPReq);
                case 177: return typeof(ProtoAmendOrderReq);
                case 178: return typeof(ProtoCancelOrderReq);
                case 179: return typeof(ProtoPositionDetailsReq);
                case 180: return typeof(ProtoSymbolDescriptionReq);
                case 181: return typeof(ProtoSymbolDescriptionRes);
                case 182: return typeof(ProtoDynamicLeverageReq);
                case 183: return typeof(ProtoDynamicLeverageRes);
                case 184: return typeof(ProtoBonusDepositWithdrawEvent);
                case 185: return typeof(ProtoSubscribeDepthQuotesReq);
                case 186: return typeof(ProtoUnsubscribeDepthQuotesReq);
                case 187: return typeof(ProtoSymbolCategoryListReq);
                case 188: return typeof(ProtoSymbolCategoryListRes);
                // Null, not an exception, marks an unmapped number; callers must check for it
                // before using the Type.
                default: return null;
            }
        }
    }
}
