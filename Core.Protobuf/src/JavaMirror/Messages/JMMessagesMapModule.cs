/*
 * Maps a numeric payload code to the message class that the code stands for, through one switch
 * that returns a Type per listed code and null for anything else. The class keeps no fields, so a
 * given code gives the same answer on every call and calls need no particular order. It implements
 * IProtobufTypesMapModule, so the Type it returns is only a lookup result; creating and filling an
 * instance is left to whoever called it. Requests, responses and unpaired events all share one
 * numeric space, and each code names exactly one class.
 */
using System;
using Core.Protobuf.Common;
using Core.Protobuf.CId.Messages;

namespace Core.Protobuf.JavaMirror.Messages
{
  /// <summary>
  /// Resolves incoming payload codes to message classes for the copy-trading messages; codes
  /// outside this table are left to other IProtobufTypesMapModule implementations or treated as
  /// unsupported by the caller.
  /// </summary>
  public class JMMessagesMapModule : IProtobufTypesMapModule
  {
    /// <summary>
    /// Tries to get a proto object Type for the given payload type
    /// </summary>
    /// <param name="payloadType">A payload type</param>
    /// <returns>A proto object Type or <code>null</code> if not supported</returns>
    public Type TryGetProtoTypeFor(uint payloadType) 
    {
      // Each code must appear at most once, since C# rejects duplicate case labels at compile
      // time; that also means two classes can never share a code here. Adding a message means
      // adding both its request and response codes, and the same number must be used by the
      // sending side or the payload will be read into the wrong class.
      switch(payloadType)
      {
        // Cases are not sorted by code, so search for a number before adding it rather than
        // reading the neighbouring lines; the CH and JM classes are interleaved with related
        // operations kept together.
        case 4200: return typeof(ProtoCHServerInfoReq);
        // This pair shows the usual layout: request on code N and response on N+1, so 4200 gives
        // the server-info request and 4201 its response. The switch does not enforce the layout;
        // each code is matched on its own.
        case 4201: return typeof(ProtoCHServerInfoRes);
        // Case position has no effect on the result, because C# matches constant case labels by
        // value. So 4018 is found even though it comes after 4200 and 4201.
        case 4018: return typeof(ProtoCHCreateStrategyProviderReq);
        case 4019: return typeof(ProtoCHCreateStrategyProviderRes);
        // Here the request starts on an odd code, 4081, with the response on 4082. The parity of a
        // code does not tell a request from a response.
        case 4081: return typeof(ProtoCHDeleteStrategyProviderReq);
        case 4082: return typeof(ProtoCHDeleteStrategyProviderRes);
        case 4176: return typeof(ProtoCHSubscribeStrategyProviderUpdateEventsReq);
        case 4177: return typeof(ProtoCHSubscribeStrategyProviderUpdateEventsRes);
        case 4178: return typeof(ProtoCHUnsubscribeStrategyProviderUpdateEventsReq);
        case 4179: return typeof(ProtoCHUnsubscribeStrategyProviderUpdateEventsRes);
        // 4083 follows the 4081 and 4082 delete pair numerically, but it is the provider update
        // event tied to the subscribe pairs 4176 to 4179. As an event, it has no response code.
        case 4083: return typeof(ProtoCHStrategyProviderUpdateEvent);
        case 4020: return typeof(ProtoCHStrategyProviderSearchReq);
        case 4021: return typeof(ProtoCHStrategyProviderSearchRes);
        // 4078 and 4079 are another pair that starts on an odd code.
        case 4078: return typeof(ProtoCHGetMaxRoiReq);
        case 4079: return typeof(ProtoCHGetMaxRoiRes);
        // 4088, 4089, 4104 and 4105 are two separate request and response pairs, each using
        // consecutive codes.
        case 4088: return typeof(ProtoCHGetStrategyProviderFinancialDtlsReq);
        case 4089: return typeof(ProtoCHGetStrategyProviderFinancialDtlsRes);
        case 4104: return typeof(ProtoCHGetStrategyProviderFollowersHistStatsReq);
        case 4105: return typeof(ProtoCHGetStrategyProviderFollowersHistStatsRes);
        case 4022: return typeof(ProtoCHCreateStrategyFollowerReq);
        case 4023: return typeof(ProtoCHCreateStrategyFollowerRes);
        // CH and JM variants of a similar operation get separate codes. For example, the CH
        // follower list uses 4028 and 4029 while the JM one uses 4271 and 4272, and each code
        // selects only its own class.
        case 4271: return typeof(ProtoJMFollowerListReq);
        case 4272: return typeof(ProtoJMFollowerListRes);
        case 4254: return typeof(ProtoJMCreateFollowerReq);
        case 4255: return typeof(ProtoJMCreateFollowerRes);
        // 4256 and 4257 sit directly after the JM create-follower pair 4254 and 4255.
        case 4256: return typeof(ProtoJMGetConversionRateReq);
        case 4257: return typeof(ProtoJMGetConversionRateRes);
        case 4024: return typeof(ProtoCHDeleteStrategyFollowerReq);
        case 4025: return typeof(ProtoCHDeleteStrategyFollowerRes);
        case 4026: return typeof(ProtoCHUpdateStrategyFollowerReq);
        case 4027: return typeof(ProtoCHUpdateStrategyFollowerRes);
        // The CH start-following pair is 4092 and 4093. The JM start-following pair is 4285 and
        // 4286, a few lines below.
        case 4092: return typeof(ProtoCHStartFollowingReq);
        case 4093: return typeof(ProtoCHStartFollowingRes);
        case 4094: return typeof(ProtoCHStopFollowingReq);
        // The stop-following pair is split: 4281 and 4282 belong together, while 4094 pairs with
        // 4095 on the following line, so request and response codes are not always adjacent
        // numbers.
        case 4281: return typeof(ProtoJMStopFollowingReq);
        case 4095: return typeof(ProtoCHStopFollowingRes);
        // JM start following, 4285 and 4286, is numerically above JM stop following, 4281 and
        // 4282. Codes 4283 and 4284, between them, are events.
        case 4285: return typeof(ProtoJMStartFollowingReq);
        case 4286: return typeof(ProtoJMStartFollowingRes);
        case 4282: return typeof(ProtoJMStopFollowingRes);
        // 4287 and 4288 continue straight on from the JM start-following response.
        case 4287: return typeof(ProtoJMChangeProviderSettingsReq);
        case 4288: return typeof(ProtoJMChangeProviderSettingsRes);
        // 4096 is an event that follows directly after the CH stop-following response 4095.
        case 4096: return typeof(ProtoCHStrategyFollowerUpdateEvent);
        // 4028 and 4029 are the CH follower list pair, beside the other CH follower codes 4022 to
        // 4027.
        case 4028: return typeof(ProtoCHStrategyFollowerListReq);
        case 4029: return typeof(ProtoCHStrategyFollowerListRes);
        // Pure events such as 4284 and 5037 have no paired request or response code; they arrive
        // unsolicited and map to a single class.
        case 4284: return typeof(ProtoJMFollowerEvent);
        case 5037: return typeof(ProtoJMManagerFollowerEvent);
        // 4056, 4057, 4066, 4067, 4068 and 4069 are three CH trader-account request and response
        // pairs that are not numerically next to each other.
        case 4056: return typeof(ProtoCHPellaroTraderAccountDepositWithdrawHistoryReq);
        case 4057: return typeof(ProtoCHPellaroTraderAccountDepositWithdrawHistoryRes);
        case 4066: return typeof(ProtoCHPellaroTraderAccountPositionListReq);
        case 4067: return typeof(ProtoCHPellaroTraderAccountPositionListRes);
        // 4258 and 4259 are the JM trader position list, a separate code pair from the CH one at
        // 4066 and 4067.
        case 4258: return typeof(ProtoJMTraderPositionListReq);
        case 4259: return typeof(ProtoJMTraderPositionListRes);
        case 4068: return typeof(ProtoCHPellaroTraderAccountPendingOrderListReq);
        case 4069: return typeof(ProtoCHPellaroTraderAccountPendingOrderListRes);
        // 4204 and 4205 are the JM trader deal list pair.
        case 4204: return typeof(ProtoJMTraderAccountDealListReq);
        case 4205: return typeof(ProtoJMTraderAccountDealListRes);
        // Account equity has two class pairs, CH at 4184 and 4185 and JM at 4273 and 4274. A
        // payload is read with whichever class its code selects.
        case 4184: return typeof(ProtoCHGetAccountEquityReq);
        case 4185: return typeof(ProtoCHGetAccountEquityRes);
        case 4273: return typeof(ProtoJMGetAccountEquityReq);
        case 4274: return typeof(ProtoJMGetAccountEquityRes);
        // 4275 and 4276 directly follow the JM equity pair 4273 and 4274.
        case 4275: return typeof(ProtoJMGetUnrealizedFeeReq);
        case 4276: return typeof(ProtoJMGetUnrealizedFeeRes);
        // 4131 is the request and 4132 the response, another pair that starts on an odd code.
        case 4131: return typeof(ProtoCHUpdateTraderAccountStopLossReq);
        case 4132: return typeof(ProtoCHUpdateTraderAccountStopLossRes);
        // 4060 to 4063 are two consecutive provider pairs. 4260 and 4261 below are the JM
        // counterpart of the position list.
        case 4060: return typeof(ProtoCHStrategyProviderDepositWithdrawHistoryReq);
        case 4061: return typeof(ProtoCHStrategyProviderDepositWithdrawHistoryRes);
        case 4062: return typeof(ProtoCHStrategyProviderPositionListReq);
        case 4063: return typeof(ProtoCHStrategyProviderPositionListRes);
        case 4260: return typeof(ProtoJMProviderPositionListReq);
        case 4261: return typeof(ProtoJMProviderPositionListRes);
        case 4202: return typeof(ProtoJMStrategyProviderDealListReq);
        case 4203: return typeof(ProtoJMStrategyProviderDealListRes);
        // 4064 and 4065 request recent trade signals. Live signals arrive as the unpaired event
        // 4100.
        case 4064: return typeof(ProtoCHRecentTradeSignalListReq);
        case 4065: return typeof(ProtoCHRecentTradeSignalListRes);
        case 4100: return typeof(ProtoCHTradeSignalEvent);
        // 4120 to 4123 are the subscribe and unsubscribe pairs for trade signals, four consecutive
        // codes.
        case 4120: return typeof(ProtoCHSubscribeTradeSignalsReq);
        case 4121: return typeof(ProtoCHSubscribeTradeSignalsRes);
        case 4122: return typeof(ProtoCHUnsubscribeTradeSignalsReq);
        case 4123: return typeof(ProtoCHUnsubscribeTradeSignalsRes);
        // 4103 and 4110 sit between blocks of subscribe codes but are events, so they have no
        // matching response code.
        case 4103: return typeof(ProtoCHMirrorTradeExecutionEvent);
        // Account execution subscribe is 4111 and 4112 and unsubscribe is 4113 and 4114. The JM
        // subscribe pair 4262 and 4263 is listed between them, although its codes are far away.
        case 4111: return typeof(ProtoCHSubscribeAccountTradingExecutionEventsReq);
        case 4112: return typeof(ProtoCHSubscribeAccountTradingExecutionEventsRes);
        case 4262: return typeof(ProtoJMSubscribeTraderExecutionEventsReq);
        case 4263: return typeof(ProtoJMSubscribeTraderExecutionEventsRes);
        case 4113: return typeof(ProtoCHUnsubscribeAccountTradingExecutionEventsReq);
        case 4114: return typeof(ProtoCHUnsubscribeAccountTradingExecutionEventsRes);
        // 4115 to 4118 are the strategy-level subscribe and unsubscribe pairs, laid out the same
        // way as the account-level ones at 4111 to 4114.
        case 4115: return typeof(ProtoCHSubscribeStrategyTradingExecutionEventsReq);
        case 4116: return typeof(ProtoCHSubscribeStrategyTradingExecutionEventsRes);
        case 4117: return typeof(ProtoCHUnsubscribeStrategyTradingExecutionEventsReq);
        case 4118: return typeof(ProtoCHUnsubscribeStrategyTradingExecutionEventsRes);
        // The JM execution codes run 4262 to 4270. 4264 and 4265 unsubscribe from trader events,
        // 4266 is the event, and 4267 to 4270 are the provider subscribe pairs.
        case 4264: return typeof(ProtoJMUnsubscribeTraderExecutionEventsReq);
        case 4265: return typeof(ProtoJMUnsubscribeTraderExecutionEventsRes);
        case 4267: return typeof(ProtoJMSubscribeProviderExecutionEventsReq);
        case 4268: return typeof(ProtoJMSubscribeProviderExecutionEventsRes);
        case 4269: return typeof(ProtoJMUnsubscribeProviderExecutionEventsReq);
        case 4270: return typeof(ProtoJMUnsubscribeProviderExecutionEventsRes);
        case 4110: return typeof(ProtoCHTradingExecutionEvent);
        // 4266 fills the single gap between 4265 and 4267, so the JM execution event sits inside
        // the JM subscribe range.
        case 4266: return typeof(ProtoJMTradingExecutionEvent);
        // 4180 and 4181 are one request and response pair.
        case 4180: return typeof(ProtoCHSendEmailToPELLAROReq);
        case 4181: return typeof(ProtoCHSendEmailToPELLARORes);
        // Trader statistics has two class pairs, 4206 and 4207 and 4298 and 4299. Provider
        // statistics does the same with 4208 and 4209 and 4300 and 4301.
        case 4206: return typeof(ProtoJMTraderAccountStatisticsReq);
        case 4207: return typeof(ProtoJMTraderAccountStatisticsRes);
        case 4298: return typeof(ProtoJMTraderStatisticsReq);
        case 4299: return typeof(ProtoJMTraderStatisticsRes);
        case 4208: return typeof(ProtoJMStrategyProviderStatisticsReq);
        case 4209: return typeof(ProtoJMStrategyProviderStatisticsRes);
        case 4300: return typeof(ProtoJMProviderStatisticsReq);
        case 4301: return typeof(ProtoJMProviderStatisticsRes);
        // 4222 to 4229 are four consecutive pairs: initial balance, then mark, unmark and list
        // favorites.
        case 4222: return typeof(ProtoJMGetStrategyInitialBalanceReq);
        case 4223: return typeof(ProtoJMGetStrategyInitialBalanceRes);
        case 4224: return typeof(ProtoJMMarkFavoriteStrategyProviderReq);
        case 4225: return typeof(ProtoJMMarkFavoriteStrategyProviderRes);
        case 4226: return typeof(ProtoJMUnmarkFavoriteStrategyProviderReq);
        case 4227: return typeof(ProtoJMUnmarkFavoriteStrategyProviderRes);
        case 4228: return typeof(ProtoJMFavoriteStrategyProviderListReq);
        case 4229: return typeof(ProtoJMFavoriteStrategyProviderListRes);
        // 4230 and 4231 are consecutive but both are events. Neither is the response of the other.
        case 4230: return typeof(ProtoJMFavoriteStrategyProviderMarkedEvent);
        case 4231: return typeof(ProtoJMFavoriteStrategyProviderUnmarkedEvent);
        case 4232: return typeof(ProtoJMGetFollowersChartReq);
        case 4233: return typeof(ProtoJMGetFollowersChartRes);
        // 4302 and 4303 are the trader counterpart of the strategy initial-balance pair 4222 and
        // 4223.
        case 4302: return typeof(ProtoJMGetTraderInitialBalanceReq);
        case 4303: return typeof(ProtoJMGetTraderInitialBalanceRes);
        // Deposit investment uses 5035 and 5036, while withdraw investment uses 4278 and 4279.
        // Related operations can sit in different thousands.
        case 5035: return typeof(ProtoJMDepositInvestmentReq);
        case 5036: return typeof(ProtoJMDepositInvestmentRes);
        // Stop provider is 4304 and 4305 and start provider is 4306 and 4307, two adjacent pairs.
        case 4304: return typeof(ProtoJMStopProviderReq);
        case 4305: return typeof(ProtoJMStopProviderRes);
        case 4306: return typeof(ProtoJMStartProviderReq);
        case 4307: return typeof(ProtoJMStartProviderRes);
        case 4308: return typeof(ProtoJMPlantStatusListReq);
        case 4309: return typeof(ProtoJMPlantStatusListRes);
        // The sharing codes 4310 to 4317 are four consecutive pairs, followed by the unpaired
        // event 4318.
        case 4310: return typeof(ProtoJMSharingTraderReq);
        case 4311: return typeof(ProtoJMSharingTraderRes);
        case 4312: return typeof(ProtoJMDeleteSharingTraderReq);
        case 4313: return typeof(ProtoJMDeleteSharingTraderRes);
        case 4314: return typeof(ProtoJMGetSharingTraderReq);
        case 4315: return typeof(ProtoJMGetSharingTraderRes);
        case 4316: return typeof(ProtoJMGetSharingCodeReq);
        case 4317: return typeof(ProtoJMGetSharingCodeRes);
        case 4318: return typeof(ProtoJMSharingCodeEvent);
        // 5000 and 5001 start the 50xx block of manager codes.
        case 5000: return typeof(ProtoJMManagerTokenAuthReq);
        case 5001: return typeof(ProtoJMManagerTokenAuthRes);
        // 5002 to 5009 are four consecutive pairs.
        case 5002: return typeof(ProtoCHManagerCurrentCollBalanceReq);
        case 5003: return typeof(ProtoCHManagerCurrentCollBalanceRes);
        case 5004: return typeof(ProtoCHManagerChangeCollBalanceEmailsReq);
        case 5005: return typeof(ProtoCHManagerChangeCollBalanceEmailsRes);
        case 5006: return typeof(ProtoCHManagerChangeCollBalanceNotificationReq);
        case 5007: return typeof(ProtoCHManagerChangeCollBalanceNotificationRes);
        case 5008: return typeof(ProtoCHManagerCollBalanceReportReq);
        case 5009: return typeof(ProtoCHManagerCollBalanceReportRes);
        // No case uses codes 5010 to 5018, so this module returns null for them.
        case 5019: return typeof(ProtoCHManagerGetMirroringAccountsListReq);
        case 5020: return typeof(ProtoCHManagerGetMirroringAccountsListRes);
        case 5021: return typeof(ProtoCHManagerGetMirroringPositionsListReq);
        // The request class for 5021 names mirroring positions while the response class for 5022
        // names positions accounts; both are mapped as written and the code pair stays 5021 and
        // 5022.
        case 5022: return typeof(ProtoCHManagerGetPositionsAccountsListRes);
        // 5023 and 5024 have no case either, so lookups for them also end in the null return.
        case 5025: return typeof(ProtoCHManagerGetMirroringDealsListReq);
        case 5026: return typeof(ProtoCHManagerGetMirroringDealsListRes);
        case 5027: return typeof(ProtoJMManagerGetFollowerListReq);
        case 5028: return typeof(ProtoJMManagerGetFollowerListRes);
        // 5029 is the manager-side event. The non-manager create-follower event is 4277, a few
        // lines below.
        case 5029: return typeof(ProtoJMManagerCreateFollowerEvent);
        // Follower create, delete and update events use 4277, 4280 and 4283, which fall in gaps of
        // the 427x to 428x request and response range rather than in a block of their own.
        case 4277: return typeof(ProtoJMCreateFollowerEvent);
        case 4280: return typeof(ProtoJMDeleteFollowerEvent);
        case 4283: return typeof(ProtoJMUpdateFollowerEvent);
        // 5030 is an unpaired event. 5031 to 5034 are the manager start and stop following pairs.
        case 5030: return typeof(ProtoJMManagerUpdateFollowerEvent);
        case 5031: return typeof(ProtoJMManagerStartFollowingReq);
        case 5032: return typeof(ProtoJMManagerStartFollowingRes);
        case 5033: return typeof(ProtoJMManagerStopFollowingReq);
        case 5034: return typeof(ProtoJMManagerStopFollowingRes);
        // 4278 and 4279 fill the remaining gap between the follower events above, so codes in this
        // range are not grouped by topic.
        case 4278: return typeof(ProtoJMWithdrawInvestmentReq);
        case 4279: return typeof(ProtoJMWithdrawInvestmentRes);
        // 5038 is an unpaired manager event. The JM provider event is a separate code, 4289.
        case 5038: return typeof(ProtoJMManagerProviderEvent);
        // 4210 to 4221 are six consecutive request and response pairs for ROI and financial
        // history.
        case 4210: return typeof(ProtoJMGetTraderRoiHistoryReq);
        case 4211: return typeof(ProtoJMGetTraderRoiHistoryRes);
        case 4212: return typeof(ProtoJMGetStrategyProviderRoiHistoryReq);
        case 4213: return typeof(ProtoJMGetStrategyProviderRoiHistoryRes);
        case 4214: return typeof(ProtoJMGetTraderFinancialHistoryReq);
        case 4215: return typeof(ProtoJMGetTraderFinancialHistoryRes);
        case 4216: return typeof(ProtoJMGetProviderFinancialHistoryReq);
        case 4217: return typeof(ProtoJMGetProviderFinancialHistoryRes);
        case 4218: return typeof(ProtoJMGetTraderMonthlyRoiReq);
        case 4219: return typeof(ProtoJMGetTraderMonthlyRoiRes);
        case 4220: return typeof(ProtoJMGetStrategyProviderMonthlyRoiReq);
        case 4221: return typeof(ProtoJMGetStrategyProviderMonthlyRoiRes);
        // 4234 to 4237 are the time-weighted ROI pairs by trader and by provider.
        case 4234: return typeof(ProtoJMTWRoiByTraderReq);
        case 4235: return typeof(ProtoJMTWRoiByTraderRes);
        case 4236: return typeof(ProtoJMTWRoiByProviderReq);
        case 4237: return typeof(ProtoJMTWRoiByProviderRes);
        // The JM provider search pair 4238 and 4239 is separate from the CH pair 4020 and 4021.
        case 4238: return typeof(ProtoJMStrategyProviderSearchReq);
        case 4239: return typeof(ProtoJMStrategyProviderSearchRes);
        // The all-time variant is 4240 and 4241. The period variant is 4319 and 4320, further
        // down.
        case 4240: return typeof(ProtoJMGetAllTimeTWRoiByTraderReq);
        case 4241: return typeof(ProtoJMGetAllTimeTWRoiByTraderRes);
        case 4242: return typeof(ProtoJMGetStrategyProviderReq);
        case 4243: return typeof(ProtoJMGetStrategyProviderRes);
        // 4249 and 4250 follow the equity stop-loss codes 4244 to 4248, which are listed later.
        // The order here is not numeric.
        case 4249: return typeof(ProtoJMGetProviderFollowersStatsReq);
        case 4250: return typeof(ProtoJMGetProviderFollowersStatsRes);
        // The JM create-provider pair 4251 and 4252 is followed by its update event 4253. This
        // mirrors the CH codes 4018, 4019 and 4083.
        case 4251: return typeof(ProtoJMCreateStrategyProviderReq);
        case 4252: return typeof(ProtoJMCreateStrategyProviderRes);
        case 4253: return typeof(ProtoJMStrategyProviderUpdateEvent);
        // 4289 is an unpaired event that sits just before the invite-link pairs.
        case 4289: return typeof(ProtoJMProviderEvent);
        // 4290 to 4297 are four consecutive invite-link pairs.
        case 4290: return typeof(ProtoJMCreateInviteLinkReq);
        case 4291: return typeof(ProtoJMCreateInviteLinkRes);
        case 4292: return typeof(ProtoJMInviteLinkListReq);
        case 4293: return typeof(ProtoJMInviteLinkListRes);
        case 4294: return typeof(ProtoJMDeleteInviteLinkReq);
        case 4295: return typeof(ProtoJMDeleteInviteLinkRes);
        case 4296: return typeof(ProtoJMMarkInviteLinkReq);
        case 4297: return typeof(ProtoJMMarkInviteLinkRes);
        case 4319: return typeof(ProtoJMGetPeriodTWRoiByTraderReq);
        case 4320: return typeof(ProtoJMGetPeriodTWRoiByTraderRes);
        // Set is 4244 and 4245, then the event 4246, then get at 4247 and 4248. Because the event
        // sits between them, the get pair starts on an odd code.
        case 4244: return typeof(ProtoJMSetMirroringEquitySLReq);
        case 4245: return typeof(ProtoJMSetMirroringEquitySLRes);
        case 4246: return typeof(ProtoJMMirroringEquitySLEvent);
        case 4247: return typeof(ProtoJMGetMirroringEquitySLReq);
        case 4248: return typeof(ProtoJMGetMirroringEquitySLRes);
        // Manager messages
        case 5039: return typeof(ProtoJMManagerGetCollBalanceHistoryReq);
        // From 5039 to 5064, every code gets a case, arranged as consecutive request and response
        // pairs.
        case 5040: return typeof(ProtoJMManagerGetCollBalanceHistoryRes);
        case 5041: return typeof(ProtoJMManagerLogRecordListReq);
        case 5042: return typeof(ProtoJMManagerLogRecordListRes);
        case 5043: return typeof(ProtoJMManagerLogRecordByIdReq);
        case 5044: return typeof(ProtoJMManagerLogRecordByIdRes);
        case 5045: return typeof(ProtoJMManagerProviderListReq);
        case 5046: return typeof(ProtoJMManagerProviderListRes);
        // Manager deposit and withdraw, 5047 to 5050, use separate codes from the non-manager
        // ones, 5035, 5036, 4278 and 4279.
        case 5047: return typeof(ProtoJMManagerDepositInvestmentReq);
        case 5048: return typeof(ProtoJMManagerDepositInvestmentRes);
        case 5049: return typeof(ProtoJMManagerWithdrawInvestmentReq);
        case 5050: return typeof(ProtoJMManagerWithdrawInvestmentRes);
        // Manager stop and start provider are 5051 to 5054. The manager start and stop following
        // pairs are 5031 to 5034.
        case 5051: return typeof(ProtoJMManagerStopProviderReq);
        case 5052: return typeof(ProtoJMManagerStopProviderRes);
        case 5053: return typeof(ProtoJMManagerStartProviderReq);
        case 5054: return typeof(ProtoJMManagerStartProviderRes);
        case 5055: return typeof(ProtoJMManagerGetStrategyProviderReq);
        case 5056: return typeof(ProtoJMManagerGetStrategyProviderRes);
        // The by-login lookups are 5057 to 5060, one pair for providers and one for followers.
        case 5057: return typeof(ProtoJMManagerGetStrategyProviderByLoginReq);
        case 5058: return typeof(ProtoJMManagerGetStrategyProviderByLoginRes);
        case 5059: return typeof(ProtoJMManagerGetFollowerByLoginReq);
        case 5060: return typeof(ProtoJMManagerGetFollowerByLoginRes);
        case 5061: return typeof(ProtoJMAvailableFundsReq);
        case 5062: return typeof(ProtoJMAvailableFundsRes);
        case 5063: return typeof(ProtoJMCollateralReportReq);
        case 5064: return typeof(ProtoJMCollateralReportRes);
        // 4321 and 4322 continue the 43xx sequence that ended at 4320 above, even though they sit
        // among manager codes.
        case 4321: return typeof(ProtoJMChangeSendOwnStatementReq);
        case 4322: return typeof(ProtoJMChangeSendOwnStatementRes);
        // 5065 and 5066 continue the 50xx sequence directly after 5064.
        case 5065: return typeof(ProtoJMCollateralHistoryReq);
        case 5066: return typeof(ProtoJMCollateralHistoryRes);
        // 4323 and 4324 continue the 43xx sequence after 4321 and 4322.
        case 4323: return typeof(ProtoJMGetFollowersEquityAndAllTimeRoiByPellaroReq);
        case 4324: return typeof(ProtoJMGetFollowersEquityAndAllTimeRoiByPellaroRes);
        // The blacklist codes run 5067 to 5073: add and delete pairs, the event 5071, then the
        // list pair 5072 and 5073.
        case 5067: return typeof(ProtoJMManagerAddStrategyToBlackListReq);
        case 5068: return typeof(ProtoJMManagerAddStrategyToBlackListRes);
        case 5069: return typeof(ProtoJMManagerDeleteStrategyFromBlackListReq);
        case 5070: return typeof(ProtoJMManagerDeleteStrategyFromBlackListRes);
        case 5071: return typeof(ProtoJMManagerStrategyBlackListUpdatedEvent);
        case 5072: return typeof(ProtoJMManagerStrategyBlackListReq);
        case 5073: return typeof(ProtoJMManagerStrategyBlackListRes);
        // 4325 and 4326 are the highest 43xx codes here. 5073 is the highest code in the switch.
        case 4325: return typeof(ProtoJMBrokerNameStatusListReq);
        case 4326: return typeof(ProtoJMBrokerNameStatusListRes);
        // Unknown codes fall through to the null return instead of throwing, so callers must check
        // for null before creating an instance.
        default: break;
      }
      // Null is the only "not supported" signal; any non-null result is a class listed above.
      return null;
    }
  }
}
