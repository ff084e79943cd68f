/*
 * Defines protobuf-net message contracts for shared-chart requests, responses and an event in the
 * social payload family. It also provides a lookup that turns a numeric payload type into the CLR
 * type to deserialize. Each message carries field 1 as a payload type that reads back as a fixed
 * per-class default when unset, and exposes it as a uint through IHasPayloadType, the same uint
 * shape that SocialMessagesMapModule.TryGetProtoTypeFor accepts. Request and event classes also
 * implement ILoggableProtoObject to send their body fields to a log builder. The response classes
 * carry only the payload type and extension data.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social {
  /// <summary>
  /// Response with no body fields: only the payload type and any unknown fields kept in extension
  /// data travel with it.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoSLUnSubscribeSharedChartRes : global::ProtoBuf.IExtensible, IHasPayloadType {
    /// <summary>
    /// Holds fields read from the wire that no ProtoMember here maps. protobuf-net reaches it
    /// through IExtensible.GetExtensionObject below, so unknown fields survive a read-then-write
    /// round trip.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Field 1 is optional: an instance that never had it set or read still reports this class's
    /// own payload type from the getter, so a freshly constructed message identifies itself without
    /// any assignment.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_UNSUBSCRIBE_SHARED_CHART_RES)]
    public ProtoSocialPayloadType PayloadType
    {
      // Falls back to the default when the backing nullable is null. For example, after
      // ResetPayloadType the getter returns PROTO_SL_UNSUBSCRIBE_SHARED_CHART_RES even though
      // nothing is stored.
      get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_UNSUBSCRIBE_SHARED_CHART_RES;
      set => __pbn__PayloadType = value;
    }
    /// <summary>
    /// protobuf-net honours this ShouldSerialize pattern: field 1 is written only when a value was
    /// explicitly assigned or read. An explicitly set value equal to the default is therefore still
    /// emitted, while an untouched instance omits the field.
    /// </summary>
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    /// <summary>
    /// Returns the property to the unset state, so the getter falls back to the default and
    /// ShouldSerializePayloadType becomes false.
    /// </summary>
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoSocialPayloadType? __pbn__PayloadType;
    /// <summary>
    /// Passes the field by ref so the library can allocate the extension store on first need and
    /// keep it in this instance. With createIfMissing false it hands back whatever is stored, which
    /// is null if nothing was ever created.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    /// <summary>
    /// Numeric view of the effective payload type, including the fallback default, so an unset
    /// field still yields this class's value rather than zero.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint) PayloadType;
  }

  /// <summary>
  /// Request carrying a full shared chart and a screenshot URL. DebuggerDisplay shows all three
  /// properties, including PayloadType, which Log leaves out.
  /// </summary>
  [DebuggerDisplay("PayloadType:{PayloadType};ScreenshotUrl:{ScreenshotUrl};SharedChart:{SharedChart}"), global::ProtoBuf.ProtoContract()]
  public class ProtoSLUpdateSharedChartReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_UPDATE_SHARED_CHART_REQ)]
    public ProtoSocialPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_UPDATE_SHARED_CHART_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoSocialPayloadType? __pbn__PayloadType;

    /// <summary>
    /// IsRequired makes protobuf-net write this member even when it holds a default value, instead
    /// of skipping it as it may for optional members. A null reference still has nothing to write.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"sharedChart", IsRequired = true)]
    public ProtoSLSharedChart SharedChart { get; set; }

    /// <summary>
    /// Required like SharedChart, and passed to the log builder unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"screenshotUrl", IsRequired = true)]
    public string ScreenshotUrl { get; set; }

    /// <summary>
    /// Explicit interface implementation, so it is reachable only through an ILoggableProtoObject
    /// reference. The fluent Property calls append in the same alphabetical order as
    /// DebuggerDisplay, and PayloadType is not logged.
    /// </summary>
    void ILoggableProtoObject.Log(IProtoLogBuilder builder) {
      builder
        .Property(ScreenshotUrl, nameof(ScreenshotUrl))
        .Property(SharedChart, nameof(SharedChart));
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    uint IHasPayloadType.PayloadType => (uint) PayloadType;
  }

  /// <summary>
  /// Bare response to the update request, with the same shape as the other responses here: payload
  /// type and extension data only.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoSLUpdateSharedChartRes : global::ProtoBuf.IExtensible, IHasPayloadType {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_UPDATE_SHARED_CHART_RES)]
    public ProtoSocialPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_UPDATE_SHARED_CHART_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoSocialPayloadType? __pbn__PayloadType;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    uint IHasPayloadType.PayloadType => (uint) PayloadType;
  }

  /// <summary>
  /// Request whose only body field is the Uuid of the chart to delete.
  /// </summary>
  [DebuggerDisplay("PayloadType:{PayloadType};Uuid:{Uuid}"), global::ProtoBuf.ProtoContract()]
  public class ProtoSLDeleteSharedChartReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_DELETE_SHARED_CHART_REQ)]
    public ProtoSocialPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_DELETE_SHARED_CHART_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoSocialPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Required, so it is emitted on write whenever it is non-null, even if empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"uuid", IsRequired = true)]
    public string Uuid { get; set; }

    /// <summary>
    /// Logs only Uuid; the payload type is implied by the class and not written to the builder.
    /// </summary>
    void ILoggableProtoObject.Log(IProtoLogBuilder builder) {
      builder
        .Property(Uuid, nameof(Uuid));
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    uint IHasPayloadType.PayloadType => (uint) PayloadType;
  }

  /// <summary>
  /// Response to the delete request with no body fields.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoSLDeleteSharedChartRes : global::ProtoBuf.IExtensible, IHasPayloadType {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_DELETE_SHARED_CHART_RES)]
    public ProtoSocialPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_DELETE_SHARED_CHART_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoSocialPayloadType? __pbn__PayloadType;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    uint IHasPayloadType.PayloadType => (uint) PayloadType;
  }

  /// <summary>
  /// Request carrying a Uuid, a Workspace and a Followed flag, all required.
  /// </summary>
  [DebuggerDisplay("Followed:{Followed};PayloadType:{PayloadType};Uuid:{Uuid};Workspace:{Workspace}"), global::ProtoBuf.ProtoContract()]
  public class ProtoSLFollowSharedChartReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_FOLLOW_SHARED_CHART_REQ)]
    public ProtoSocialPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_FOLLOW_SHARED_CHART_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoSocialPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(2, Name=@"uuid", IsRequired = true)]
    public string Uuid { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name=@"workspace", IsRequired = true)]
    public string Workspace { get; set; }

    /// <summary>
    /// Because the field is required, false is written explicitly rather than omitted. For example,
    /// Followed=false encodes field 4 with value 0, so a reader sees the field present instead of
    /// absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"followed", IsRequired = true)]
    public bool Followed { get; set; }

    /// <summary>
    /// Logs the three body fields in name order, skipping PayloadType.
    /// </summary>
    void ILoggableProtoObject.Log(IProtoLogBuilder builder) {
      builder
        .Property(Followed, nameof(Followed))
        .Property(Uuid, nameof(Uuid))
        .Property(Workspace, nameof(Workspace));
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    uint IHasPayloadType.PayloadType => (uint) PayloadType;
  }

  /// <summary>
  /// Response to the follow request; it carries nothing beyond the payload type and extension data.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoSLFollowSharedChartRes : global::ProtoBuf.IExtensible, IHasPayloadType {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_FOLLOW_SHARED_CHART_RES)]
    public ProtoSocialPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_FOLLOW_SHARED_CHART_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoSocialPayloadType? __pbn__PayloadType;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    uint IHasPayloadType.PayloadType => (uint) PayloadType;
  }

  /// <summary>
  /// Event with the same fields as the follow request plus a Deleted flag. Deleted and Followed are
  /// independent bools, so all four combinations can be encoded.
  /// </summary>
  [DebuggerDisplay("Deleted:{Deleted};Followed:{Followed};PayloadType:{PayloadType};Uuid:{Uuid};Workspace:{Workspace}"), global::ProtoBuf.ProtoContract()]
  public class ProtoSLFollowedSharedChartEvent : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_FOLLOWED_SHARED_CHART_EVENT)]
    public ProtoSocialPayloadType PayloadType
    {
      get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_FOLLOWED_SHARED_CHART_EVENT;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoSocialPayloadType? __pbn__PayloadType;

    [global::ProtoBuf.ProtoMember(2, Name=@"uuid", IsRequired = true)]
    public string Uuid { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name=@"workspace", IsRequired = true)]
    public string Workspace { get; set; }

    [global::ProtoBuf.ProtoMember(4, Name=@"followed", IsRequired = true)]
    public bool Followed { get; set; }

    /// <summary>
    /// Field 5 is required like the others, so Deleted=false is still written on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"deleted", IsRequired = true)]
    public bool Deleted { get; set; }

    /// <summary>
    /// Same alphabetical order as DebuggerDisplay, minus PayloadType.
    /// </summary>
    void ILoggableProtoObject.Log(IProtoLogBuilder builder) {
      builder
        .Property(Deleted, nameof(Deleted))
        .Property(Followed, nameof(Followed))
        .Property(Uuid, nameof(Uuid))
        .Property(Workspace, nameof(Workspace));
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    uint IHasPayloadType.PayloadType => (uint) PayloadType;
  }
  /// <summary>
  /// Maps each listed social payload number to a message type. The class holds no state, so one
  /// instance can serve any number of lookups.
  /// </summary>
  public class SocialMessagesMapModule : IProtobufTypesMapModule {
    /// <summary>
    /// Returns null instead of throwing for an unlisted number, so callers must check the result
    /// before deserializing. For example, 9110 gives ProtoSLUpdateSharedChartReq and 9009 gives
    /// ProtoSLProfileHasChangesEvent, while 9200 falls to the default and gives null.
    /// </summary>
    public Type TryGetProtoTypeFor(uint payloadType) {
      // Cases are grouped rather than listed in numeric order. C# rejects duplicate case labels at
      // compile time, so each number maps to exactly one type. A new message class is found by
      // this lookup only after a label for its number is added here.
      switch (payloadType) {
        case 9001: {
          return typeof(ProtoSLProfileReq);
        }
        case 9002: {
          return typeof(ProtoSLProfileRes);
        }
        case 9003: {
          return typeof(ProtoSLLightProfileSearchReq);
        }
        case 9004: {
          return typeof(ProtoSLLightProfileSearchRes);
        }
        case 9005: {
          return typeof(ProtoSLProfileSubscribeReq);
        }
        case 9006: {
          return typeof(ProtoSLProfileSubscribeRes);
        }
        case 9007: {
          return typeof(ProtoSLProfileUnSubscribeReq);
        }
        case 9008: {
          return typeof(ProtoSLProfileUnSubscribeRes);
        }
        case 9009: {
          return typeof(ProtoSLProfileHasChangesEvent);
        }
        // Numbers 9010 to 9014 appear after this block, so check the whole switch, not just the
        // neighbouring cases, before choosing a number for a new label.
        case 9015: {
          return typeof(ProtoSLCreateAlgoInstanceReq);
        }
        case 9016: {
          return typeof(ProtoSLCreateAlgoInstanceRes);
        }
        case 9017: {
          return typeof(ProtoSLModifyAlgoInstanceParametersReq);
        }
        case 9018: {
          return typeof(ProtoSLModifyAlgoInstanceParametersRes);
        }
        case 9019: {
          return typeof(ProtoSLAlgoInstanceListReq);
        }
        case 9020: {
          return typeof(ProtoSLAlgoInstanceListRes);
        }
        // Starts a run that goes back below the 9015 to 9020 block above, which shows the listing
        // order carries no meaning for the lookup.
        case 9010: {
          return typeof(ProtoSLCrudAlgoReq);
        }
        case 9011: {
          return typeof(ProtoSLCrudAlgoRes);
        }
        case 9012: {
          return typeof(ProtoSLAlgoHasChangesEvent);
        }
        case 9013: {
          return typeof(ProtoSLAlgoSearchReq);
        }
        case 9014: {
          return typeof(ProtoSLAlgoSearchRes);
        }
        case 9101: {
          return typeof(ProtoSLPackAlgoFileReq);
        }
        case 9102: {
          return typeof(ProtoSLPackAlgoFileRes);
        }
        case 9026: {
          return typeof(ProtoSLAlgoDataReq);
        }
        case 9027: {
          return typeof(ProtoSLAlgoDataRes);
        }
        case 9028: {
          return typeof(ProtoSLStartBotInstanceReq);
        }
        case 9029: {
          return typeof(ProtoSLStartBotInstanceRes);
        }
        case 9041: {
          return typeof(ProtoSLStopBotInstanceReq);
        }
        case 9042: {
          return typeof(ProtoSLStopBotInstanceRes);
        }
        case 9030: {
          return typeof(ProtoSLInstanceLaunchParamsReq);
        }
        case 9031: {
          return typeof(ProtoSLInstanceLaunchParamsRes);
        }
        case 9049: {
          return typeof(ProtoSLDeleteInstanceReq);
        }
        case 9050: {
          return typeof(ProtoSLDeleteInstanceRes);
        }
        // This case returns a type with the ProtoAL prefix rather than ProtoSL. The lookup matches
        // on the number alone and never looks at the type's name.
        case 9046: {
          return typeof(ProtoALInstanceStatusEvent);
        }
        case 9053: {
          return typeof(ProtoSLInstanceLogsReq);
        }
        case 9054: {
          return typeof(ProtoSLInstanceLogsRes);
        }
        case 9055: {
          return typeof(ProtoSLAlgoPaymentIntentReq);
        }
        case 9056: {
          return typeof(ProtoSLAlgoPaymentIntentRes);
        }
        case 9068: {
          return typeof(ProtoSLCouponDataReq);
        }
        case 9069: {
          return typeof(ProtoSLCouponDataRes);
        }
        case 9070: {
          return typeof(ProtoSLRejectSharedBotReq);
        }
        case 9071: {
          return typeof(ProtoSLRejectSharedBotRes);
        }
        case 9072: {
          return typeof(ProtoSLMarkFavoriteAlgorithmReq);
        }
        case 9073: {
          return typeof(ProtoSLMarkFavoriteAlgorithmRes);
        }
        case 9074: {
          return typeof(ProtoSLUnmarkFavoriteAlgorithmReq);
        }
        case 9075: {
          return typeof(ProtoSLUnmarkFavoriteAlgorithmRes);
        }
        case 9076: {
          return typeof(ProtoSLFavoriteAlgorithmEvent);
        }
        case 9077: {
          return typeof(ProtoSLPellaroTraderAccountListForAlgoReq);
        }
        case 9078: {
          return typeof(ProtoSLPellaroTraderAccountListForAlgoRes);
        }
        case 9080: {
          return typeof(ProtoSLAlgoFileInfoUpdateReq);
        }
        case 9081: {
          return typeof(ProtoSLAlgoFileInfoUpdateRes);
        }
        case 9084: {
          return typeof(ProtoSLAlgoKeyReq);
        }
        case 9085: {
          return typeof(ProtoSLAlgoKeyRes);
        }
        case 9103: {
          return typeof(ProtoSLAlgoInstanceUpdatedEvent);
        }
        case 9099: {
          return typeof(ProtoSLSymbolInfoReq);
        }
        case 9100: {
          return typeof(ProtoSLSymbolInfoRes);
        }
        case 9106: {
          return typeof(ProtoSLCloudLimitsReq);
        }
        case 9107: {
          return typeof(ProtoSLCloudLimitsRes);
        }
        case 9108: {
          return typeof(ProtoSLAccountListForAlgoReq);
        }
        case 9109: {
          return typeof(ProtoSLAccountListForAlgoRes);
        }
        // 9045 is listed far from 9046 above, and these two adjacent numbers map to differently
        // prefixed status event types.
        case 9045: {
          return typeof(ProtoSLInstanceStatusEvent);
        }
        case 9047: {
          return typeof(ProtoSLGetRecommendedBrokerLinkReq);
        }
        case 9048: {
          return typeof(ProtoSLGetRecommendedBrokerLinkRes);
        }
        case 9051: {
          return typeof(ProtoSLAlgoAccessListReq);
        }
        case 9052: {
          return typeof(ProtoSLAlgoAccessListRes);
        }
        case 9057: {
          return typeof(ProtoSLAlgoAccessChangeEvent);
        }
        case 9058: {
          return typeof(ProtoSLAlgoCouponRedeemReq);
        }
        case 9059: {
          return typeof(ProtoSLAlgoCouponRedeemRes);
        }
        case 9117: {
          return typeof(ProtoSLv1AlgoCreateReq);
        }
        case 9118: {
          return typeof(ProtoSLv1AlgoCreateRes);
        }
        case 9119: {
          return typeof(ProtoSLv1AlgoSampleCreateReq);
        }
        case 9120: {
          return typeof(ProtoSLv1AlgoSampleCreateRes);
        }
        case 9060: {
          return typeof(ProtoSLNewInvitedTraderEvent);
        }
        case 9061: {
          return typeof(ProtoSLPartnerEvent);
        }
        case 9062: {
          return typeof(ProtoSLAttributeReq);
        }
        case 9063: {
          return typeof(ProtoSLAttributeRes);
        }
        case 9064: {
          return typeof(ProtoSLGetMyPartnerReq);
        }
        case 9065: {
          return typeof(ProtoSLGetMyPartnerRes);
        }
        case 9104: {
          return typeof(ProtoSLGetBrokerReferralLinkReq);
        }
        case 9105: {
          return typeof(ProtoSLGetBrokerReferralLinkRes);
        }
        case 9066: {
          return typeof(ProtoSLAlgoROIReq);
        }
        case 9067: {
          return typeof(ProtoSLAlgoROIRes);
        }
        case 9082: {
          return typeof(ProtoSLGetMyInvitedTradersReq);
        }
        case 9083: {
          return typeof(ProtoSLGetMyInvitedTradersRes);
        }
        case 9121: {
          return typeof(ProtoSLv1AccessUpdateReq);
        }
        case 9122: {
          return typeof(ProtoSLv1AccessUpdateRes);
        }
        case 9032: {
          return typeof(ProtoSLCrudChartObjectReq);
        }
        case 9033: {
          return typeof(ProtoSLCrudChartObjectRes);
        }
        case 9034: {
          return typeof(ProtoSLGetChartObjectsReq);
        }
        case 9035: {
          return typeof(ProtoSLGetChartObjectsRes);
        }
        case 9086: {
          return typeof(ProtoSLChartUpdatedEvent);
        }
        case 9087: {
          return typeof(ProtoSLUpdateChartReq);
        }
        case 9088: {
          return typeof(ProtoSLUpdateChartRes);
        }
        case 9089: {
          return typeof(ProtoSLDeleteChartReq);
        }
        case 9090: {
          return typeof(ProtoSLDeleteChartRes);
        }
        case 9091: {
          return typeof(ProtoSLChartListReq);
        }
        case 9092: {
          return typeof(ProtoSLChartListRes);
        }
        case 9093: {
          return typeof(ProtoSLChartByUuidReq);
        }
        case 9094: {
          return typeof(ProtoSLChartByUuidRes);
        }
        case 9095: {
          return typeof(ProtoSLChartMetadataListReq);
        }
        case 9096: {
          return typeof(ProtoSLChartMetadataListRes);
        }
        case 9097: {
          return typeof(ProtoSLWorkspaceListReq);
        }
        case 9098: {
          return typeof(ProtoSLWorkspaceListRes);
        }
        case 9021: {
          return typeof(ProtoSLCrudSharedChartReq);
        }
        case 9022: {
          return typeof(ProtoSLCrudSharedChartRes);
        }
        case 9043: {
          return typeof(ProtoSLSharedChartParametersReq);
        }
        case 9044: {
          return typeof(ProtoSLSharedChartParametersRes);
        }
        case 9023: {
          return typeof(ProtoSLSharedChartChangedEvent);
        }
        case 9036: {
          return typeof(ProtoSLSharedChartObjectChangedEvent);
        }
        case 9079: {
          return typeof(ProtoSLSharedChartViewersEvent);
        }
        case 9024: {
          return typeof(ProtoSLSharedChartSearchReq);
        }
        case 9025: {
          return typeof(ProtoSLSharedChartSearchRes);
        }
        case 9037: {
          return typeof(ProtoSLSubscribeSharedChartReq);
        }
        case 9038: {
          return typeof(ProtoSLSubscribeSharedChartRes);
        }
        case 9039: {
          return typeof(ProtoSLUnSubscribeSharedChartReq);
        }
        case 9040: {
          return typeof(ProtoSLUnSubscribeSharedChartRes);
        }
        // 9110 to 9116 map to seven of the classes defined in this file: three request/response
        // pairs and the followed event. The eighth class, ProtoSLUnSubscribeSharedChartRes, is
        // reached through 9040 above.
        case 9110: {
          return typeof(ProtoSLUpdateSharedChartReq);
        }
        case 9111: {
          return typeof(ProtoSLUpdateSharedChartRes);
        }
        case 9112: {
          return typeof(ProtoSLDeleteSharedChartReq);
        }
        case 9113: {
          return typeof(ProtoSLDeleteSharedChartRes);
        }
        case 9114: {
          return typeof(ProtoSLFollowSharedChartReq);
        }
        case 9115: {
          return typeof(ProtoSLFollowSharedChartRes);
        }
        case 9116: {
          return typeof(ProtoSLFollowedSharedChartEvent);
        }
        // Any unlisted number, including zero or values from other payload families, lands here
        // and yields null.
        default: {
          return null;
        }
      }
    }
  }
}
