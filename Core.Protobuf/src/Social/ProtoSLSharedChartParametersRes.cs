/*
 * Declares nine protobuf-net message contracts that carry chart parameters, change events, viewer
 * counts, search paging and subscribe requests for shared charts. Each class gives field 1 to a
 * PayloadType whose getter falls back to that class's own enum member when unset. The payload type
 * is also exposed as a uint through IHasPayloadType, so callers can read a message's kind without
 * knowing its class. Optional fields keep a nullable backing field, so "never set" can be told
 * apart from "set to the default". Every class except ProtoSLSubscribeSharedChartRes also reports
 * its fields to an IProtoLogBuilder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Core.Protobuf.Common;
using ProtoBuf;
// ReSharper disable InconsistentNaming
// ReSharper disable ArrangeObjectCreationWhenTypeEvident
// ReSharper disable SuggestVarOrType_SimpleTypes
#pragma warning disable 8632

namespace Core.Protobuf.Social
{
    /// <summary>
    /// Response holding a chart's serialized parameters together with its symbol, broker,
    /// environment, title and audience counters. Tags 2, 3, 4, 6, 7 and 8 are required; the rest
    /// are optional and sit behind nullable backing fields.
    /// </summary>
    [ProtoContract()]
    [DebuggerDisplay("BrokerName:{BrokerName};CurrentViewersCount:{CurrentViewersCount};Environment:{Environment};Parameters:{Parameters};PayloadType:{PayloadType};SymbolName:{SymbolName};Title:{Title};UnifiedSymbolId:{UnifiedSymbolId};UserId:{UserId};Uuid:{Uuid};ViewsCount:{ViewsCount}")]
    public class ProtoSLSharedChartParametersRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds unknown fields read from the wire so they survive a later reserialization. It
        /// stays null until protobuf-net asks for it with createIfMissing set to true.
        /// </summary>
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Passes the field by ref so the shared helper can create the extension store lazily and
        /// assign it back here.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Tag 1 and the other tag numbers identify fields on the wire, so changing any of them
        /// breaks compatibility with peers that use the current numbers.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_PARAMETERS_RES)]
        public ProtoSocialPayloadType PayloadType
        {
            // An unset payload type still reads as this class's own enum member, so a freshly
            // constructed message already reports the right kind.
            get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_PARAMETERS_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// protobuf-net calls this to decide whether to write field 1, so the field is written only
        /// after an explicit assignment, even if that assignment is the default member.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// Clearing the backing field drops field 1 from the output again while the getter keeps
        /// returning the default member.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoSocialPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required members have no ShouldSerialize method, so protobuf-net writes them even when
        /// they hold default values.
        /// </summary>
        [ProtoMember(2, Name = @"uuid", IsRequired = true)]
        public string Uuid { get; set; }

        /// <summary>
        /// The bytes are carried as they are, and this class does not parse or check them.
        /// </summary>
        [ProtoMember(3, Name = @"parameters", IsRequired = true)]
        public byte[] Parameters { get; set; }

        [ProtoMember(4, Name = @"unifiedSymbolId", IsRequired = true)]
        public long UnifiedSymbolId { get; set; }

        /// <summary>
        /// An unset symbol name reads as the empty string and is omitted from the output. An
        /// explicit "" is still written, because ShouldSerializeSymbolName checks for null, not for
        /// emptiness.
        /// </summary>
        [ProtoMember(5, Name = @"symbolName")]
        [System.ComponentModel.DefaultValue("")]
        public string SymbolName
        {
            // Callers never see null here, even though the backing field may hold null.
            get => __pbn__SymbolName ?? "";
            set => __pbn__SymbolName = value;
        }

        public bool ShouldSerializeSymbolName() => __pbn__SymbolName != null;
        public void ResetSymbolName() => __pbn__SymbolName = null;

        private string __pbn__SymbolName;

        [ProtoMember(6, Name = @"brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        [ProtoMember(7, Name = @"environment", IsRequired = true)]
        public string Environment { get; set; }

        [ProtoMember(8, Name = @"title", IsRequired = true)]
        public string Title { get; set; }

        /// <summary>
        /// Optional id: reading it never tells whether it was sent, so use ShouldSerializeUserId
        /// for that.
        /// </summary>
        [ProtoMember(9, Name = @"userId")]
        public long UserId
        {
            // Example: with nothing received, UserId reads 0 and ShouldSerializeUserId is false.
            // After UserId = 0, it still reads 0, but the flag turns true and tag 9 is written.
            get => __pbn__UserId ?? default;
            set => __pbn__UserId = value;
        }

        /// <summary>
        /// Returns false again after ResetUserId, so the presence flag follows the last assignment
        /// or reset, not the current value.
        /// </summary>
        public bool ShouldSerializeUserId() => __pbn__UserId != null;
        public void ResetUserId() => __pbn__UserId = null;

        private long? __pbn__UserId;

        /// <summary>
        /// Same pattern as UserId: an unset count reads 0 and is left out of the output.
        /// </summary>
        [ProtoMember(10, Name = @"currentViewersCount")]
        public int CurrentViewersCount
        {
            get => __pbn__CurrentViewersCount ?? default;
            set => __pbn__CurrentViewersCount = value;
        }

        public bool ShouldSerializeCurrentViewersCount() => __pbn__CurrentViewersCount != null;
        public void ResetCurrentViewersCount() => __pbn__CurrentViewersCount = null;

        private int? __pbn__CurrentViewersCount;

        /// <summary>
        /// Tag 11 is optional here, whereas ProtoSLSharedChartViewersEvent sends the same kind of
        /// counter as required.
        /// </summary>
        [ProtoMember(11, Name = @"viewsCount")]
        public int ViewsCount
        {
            get => __pbn__ViewsCount ?? default;
            set => __pbn__ViewsCount = value;
        }

        public bool ShouldSerializeViewsCount() => __pbn__ViewsCount != null;
        public void ResetViewsCount() => __pbn__ViewsCount = null;

        private int? __pbn__ViewsCount;
        /// <summary>
        /// Reports every field to the builder in alphabetical order by name. Optional fields also
        /// pass their ShouldSerialize flag, so the builder can tell an absent value from an
        /// explicit default.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            // Required fields go to the overload without a presence flag, because they are always
            // written.
            builder
                .Property(BrokerName, nameof(BrokerName))
                .Property(CurrentViewersCount, ShouldSerializeCurrentViewersCount(), nameof(CurrentViewersCount))
                .Property(Environment, nameof(Environment))
                .Property(Parameters, nameof(Parameters))
                .Property(SymbolName, ShouldSerializeSymbolName(), nameof(SymbolName))
                .Property(Title, nameof(Title))
                .Property(UnifiedSymbolId, nameof(UnifiedSymbolId))
                .Property(UserId, ShouldSerializeUserId(), nameof(UserId))
                .Property(Uuid, nameof(Uuid))
                .Property(ViewsCount, ShouldSerializeViewsCount(), nameof(ViewsCount));
        }

        /// <summary>
        /// Explicit implementation, so the uint view is only reachable through the interface. The
        /// public PayloadType stays typed as the enum.
        /// </summary>
        uint IHasPayloadType.PayloadType
        {
            get => (uint) PayloadType;
        }
    }
    /// <summary>
    /// Event announcing a change to a shared chart, identified by SharedChartId and an Operation.
    /// Symbol and parameter fields are optional here, unlike in the parameters response.
    /// </summary>
    [ProtoContract()]
    [DebuggerDisplay("Operation:{Operation};Parameters:{Parameters};PayloadType:{PayloadType};SharedChartId:{SharedChartId};SymbolName:{SymbolName};UnifiedSymbolId:{UnifiedSymbolId}")]
    public class ProtoSLSharedChartChangedEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_CHANGED_EVENT)]
        public ProtoSocialPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoSocialPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required id. protobuf-net writes it even when it is 0, so a receiver always gets a
        /// value.
        /// </summary>
        [ProtoMember(2, Name = @"sharedChartId", IsRequired = true)]
        public long SharedChartId { get; set; }

        /// <summary>
        /// The initializer means a new event reports CREATE until Operation is assigned, and
        /// because the field is required that CREATE is sent.
        /// </summary>
        [ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoSLCrudOperation Operation { get; set; } = ProtoSLCrudOperation.CREATE;

        /// <summary>
        /// Optional symbol id: it reads 0 when absent, and ShouldSerializeUnifiedSymbolId reports
        /// whether it was set.
        /// </summary>
        [ProtoMember(4, Name = @"unifiedSymbolId")]
        public long UnifiedSymbolId
        {
            get => __pbn__UnifiedSymbolId ?? default;
            set => __pbn__UnifiedSymbolId = value;
        }

        public bool ShouldSerializeUnifiedSymbolId() => __pbn__UnifiedSymbolId != null;
        public void ResetUnifiedSymbolId() => __pbn__UnifiedSymbolId = null;

        private long? __pbn__UnifiedSymbolId;

        [ProtoMember(5, Name = @"symbolName")]
        [System.ComponentModel.DefaultValue("")]
        public string SymbolName
        {
            get => __pbn__SymbolName ?? "";
            set => __pbn__SymbolName = value;
        }

        public bool ShouldSerializeSymbolName() => __pbn__SymbolName != null;
        public void ResetSymbolName() => __pbn__SymbolName = null;

        private string __pbn__SymbolName;

        /// <summary>
        /// Unlike the required byte array in ProtoSLSharedChartParametersRes, this one may be
        /// absent. It stays null when not received, because the getter has no fallback.
        /// </summary>
        [ProtoMember(6, Name = @"parameters")]
        public byte[] Parameters
        {
            get => __pbn__Parameters;
            set => __pbn__Parameters = value;
        }

        private byte[] __pbn__Parameters;

        /// <summary>
        /// Presence here equals non-null, so assigning null has the same effect as calling
        /// ResetParameters.
        /// </summary>
        public bool ShouldSerializeParameters() => __pbn__Parameters != null;
        public void ResetParameters() => __pbn__Parameters = null;
        /// <summary>
        /// Passes the ShouldSerialize flags for the three optional fields, so they can be logged as
        /// absent rather than as 0, "" or null.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Operation, nameof(Operation))
                .Property(Parameters, ShouldSerializeParameters(), nameof(Parameters))
                .Property(SharedChartId, nameof(SharedChartId))
                .Property(SymbolName, ShouldSerializeSymbolName(), nameof(SymbolName))
                .Property(UnifiedSymbolId, ShouldSerializeUnifiedSymbolId(), nameof(UnifiedSymbolId));
        }

        uint IHasPayloadType.PayloadType
        {
            get => (uint) PayloadType;
        }
    }
    /// <summary>
    /// Event carrying a batch of chart objects affected by one Operation on one shared chart.
    /// </summary>
    [ProtoContract()]
    [DebuggerDisplay("ChartObject:{ChartObject};Operation:{Operation};PayloadType:{PayloadType};SharedChartId:{SharedChartId}")]
    public class ProtoSLSharedChartObjectChangedEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_OBJECT_CHANGED_EVENT)]
        public ProtoSocialPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_OBJECT_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoSocialPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"sharedChartId", IsRequired = true)]
        public long SharedChartId { get; set; }

        [ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoSLCrudOperation Operation { get; set; } = ProtoSLCrudOperation.CREATE;

        /// <summary>
        /// Getter-only and created empty, so the list is never null. Deserialization appends to
        /// this same instance, and callers fill it with Add rather than by assignment. An empty
        /// list writes no tag 4 entries.
        /// </summary>
        [ProtoMember(4, Name = @"chartObject")]
        public List<ProtoSLChartObject> ChartObject { get; } = new List<ProtoSLChartObject>();

        /// <summary>
        /// Lists go through ListProperty with ListPropertyOptions.None, separate from the scalar
        /// Property calls.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(ChartObject, nameof(ChartObject), ListPropertyOptions.None)
                .Property(Operation, nameof(Operation))
                .Property(SharedChartId, nameof(SharedChartId));
        }

        uint IHasPayloadType.PayloadType
        {
            get => (uint) PayloadType;
        }
    }
    /// <summary>
    /// Event carrying the live viewer count and total view count for the chart named by Uuid. No
    /// field in this class uses tag 5; ViewsCount is tag 6.
    /// </summary>
    [ProtoContract()]
    [DebuggerDisplay("CurrentViewersCount:{CurrentViewersCount};PayloadType:{PayloadType};SharedChartId:{SharedChartId};Uuid:{Uuid};ViewsCount:{ViewsCount}")]
    public class ProtoSLSharedChartViewersEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_VIEWERS_EVENT)]
        public ProtoSocialPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_VIEWERS_EVENT;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoSocialPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Marked Obsolete, so code that reads or writes it gets a compiler warning. It is still
        /// serialized whenever it has been set, and it reads 0 when absent.
        /// </summary>
        [ProtoMember(2, Name = @"sharedChartId")]
        [Obsolete()]
        public long SharedChartId
        {
            get => __pbn__SharedChartId ?? default;
            set => __pbn__SharedChartId = value;
        }

        public bool ShouldSerializeSharedChartId() => __pbn__SharedChartId != null;
        public void ResetSharedChartId() => __pbn__SharedChartId = null;

        private long? __pbn__SharedChartId;

        /// <summary>
        /// Required, so a null Uuid is not replaced with "" as the optional Uuid in the subscribe
        /// requests is.
        /// </summary>
        [ProtoMember(3, Name = @"uuid", IsRequired = true)]
        public string Uuid { get; set; }

        [ProtoMember(4, Name = @"currentViewersCount", IsRequired = true)]
        public int CurrentViewersCount { get; set; }

        /// <summary>
        /// The tag is 6, not 5, and it must stay 6 to match what peers send.
        /// </summary>
        [ProtoMember(6, Name = @"viewsCount", IsRequired = true)]
        public int ViewsCount { get; set; }

        /// <summary>
        /// Logs the obsolete SharedChartId with its presence flag, so a message without it shows as
        /// absent rather than as 0.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(CurrentViewersCount, nameof(CurrentViewersCount))
                .Property(SharedChartId, ShouldSerializeSharedChartId(), nameof(SharedChartId))
                .Property(Uuid, nameof(Uuid))
                .Property(ViewsCount, nameof(ViewsCount));
        }

        uint IHasPayloadType.PayloadType
        {
            get => (uint) PayloadType;
        }
    }
    /// <summary>
    /// Paged search request: Limit and Skip are required, while UserId and ScreenShotSize are
    /// optional.
    /// </summary>
    [ProtoContract()]
    [DebuggerDisplay("Limit:{Limit};PayloadType:{PayloadType};ScreenShotSize:{ScreenShotSize};Skip:{Skip};UserId:{UserId}")]
    public class ProtoSLSharedChartSearchReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_SEARCH_REQ)]
        public ProtoSocialPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_SEARCH_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoSocialPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"userId")]
        public long UserId
        {
            get => __pbn__UserId ?? default;
            set => __pbn__UserId = value;
        }

        public bool ShouldSerializeUserId() => __pbn__UserId != null;
        public void ResetUserId() => __pbn__UserId = null;

        private long? __pbn__UserId;

        /// <summary>
        /// An unset size reads as BIG and is not written. Assigning BIG explicitly makes
        /// ShouldSerializeScreenShotSize true, so BIG is then sent.
        /// </summary>
        [ProtoMember(3, Name = @"screenShotSize")]
        [System.ComponentModel.DefaultValue(ProtoSLPictureSize.BIG)]
        public ProtoSLPictureSize ScreenShotSize
        {
            get => __pbn__ScreenShotSize ?? ProtoSLPictureSize.BIG;
            set => __pbn__ScreenShotSize = value;
        }

        public bool ShouldSerializeScreenShotSize() => __pbn__ScreenShotSize != null;
        public void ResetScreenShotSize() => __pbn__ScreenShotSize = null;

        private ProtoSLPictureSize? __pbn__ScreenShotSize;

        /// <summary>
        /// Required paging values are written even when zero. Example: a fresh request sends Limit
        /// 0 and Skip 0, because neither has a default or a presence check.
        /// </summary>
        [ProtoMember(4, Name = @"limit", IsRequired = true)]
        public int Limit { get; set; }

        [ProtoMember(5, Name = @"skip", IsRequired = true)]
        public int Skip { get; set; }

        /// <summary>
        /// Flags go only with the optional UserId and ScreenShotSize. Limit and Skip are logged
        /// without one, as they are always present.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Limit, nameof(Limit))
                .Property(ScreenShotSize, ShouldSerializeScreenShotSize(), nameof(ScreenShotSize))
                .Property(Skip, nameof(Skip))
                .Property(UserId, ShouldSerializeUserId(), nameof(UserId));
        }

        uint IHasPayloadType.PayloadType
        {
            get => (uint) PayloadType;
        }
    }
    /// <summary>
    /// Search result that carries only a list of chart info entries next to the payload type.
    /// </summary>
    [ProtoContract()]
    [DebuggerDisplay("PayloadType:{PayloadType};SharedChartInfo:{SharedChartInfo}")]
    public class ProtoSLSharedChartSearchRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_SEARCH_RES)]
        public ProtoSocialPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_SEARCH_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoSocialPayloadType? __pbn__PayloadType;

        /// <summary>
        /// As with ChartObject, the list is created once, can't be replaced, and is appended to by
        /// deserialization. No results means an empty list, not null.
        /// </summary>
        [ProtoMember(2, Name = @"sharedChartInfo")]
        public List<ProtoSLSharedChartInfo> SharedChartInfo { get; } = new List<ProtoSLSharedChartInfo>();

        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(SharedChartInfo, nameof(SharedChartInfo), ListPropertyOptions.None);
        }

        uint IHasPayloadType.PayloadType
        {
            get => (uint) PayloadType;
        }
    }
    /// <summary>
    /// Request naming a shared chart by Uuid, with the obsolete numeric SharedChartId still on tag
    /// 2.
    /// </summary>
    [ProtoContract()]
    [DebuggerDisplay("PayloadType:{PayloadType};SharedChartId:{SharedChartId};Uuid:{Uuid}")]
    public class ProtoSLSubscribeSharedChartReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_SUBSCRIBE_SHARED_CHART_REQ)]
        public ProtoSocialPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_SUBSCRIBE_SHARED_CHART_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoSocialPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Reads 0 when absent. Setting it to 0 still sends tag 2, because presence is tracked by
        /// the nullable field.
        /// </summary>
        [ProtoMember(2, Name = @"sharedChartId")]
        [Obsolete()]
        public long SharedChartId
        {
            get => __pbn__SharedChartId ?? default;
            set => __pbn__SharedChartId = value;
        }

        public bool ShouldSerializeSharedChartId() => __pbn__SharedChartId != null;
        public void ResetSharedChartId() => __pbn__SharedChartId = null;

        private long? __pbn__SharedChartId;

        /// <summary>
        /// Optional here: an unset Uuid reads as "" and is left off the wire. In
        /// ProtoSLSharedChartViewersEvent, Uuid is required instead.
        /// </summary>
        [ProtoMember(3, Name = @"uuid")]
        [System.ComponentModel.DefaultValue("")]
        public string Uuid
        {
            get => __pbn__Uuid ?? "";
            set => __pbn__Uuid = value;
        }

        public bool ShouldSerializeUuid() => __pbn__Uuid != null;
        public void ResetUuid() => __pbn__Uuid = null;

        private string __pbn__Uuid;
        /// <summary>
        /// Both fields are optional, so each is logged together with its ShouldSerialize flag.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(SharedChartId, ShouldSerializeSharedChartId(), nameof(SharedChartId))
                .Property(Uuid, ShouldSerializeUuid(), nameof(Uuid));
        }

        uint IHasPayloadType.PayloadType
        {
            get => (uint) PayloadType;
        }
    }
    /// <summary>
    /// Reply with no body fields besides the payload type. It has no Log implementation and no
    /// DebuggerDisplay, so it gives nothing to an IProtoLogBuilder.
    /// </summary>
    [ProtoContract()]
    public class ProtoSLSubscribeSharedChartRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_SUBSCRIBE_SHARED_CHART_RES)]
        public ProtoSocialPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_SUBSCRIBE_SHARED_CHART_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoSocialPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Even with nothing assigned, this returns the SUBSCRIBE_SHARED_CHART_RES member cast to
        /// uint.
        /// </summary>
        uint IHasPayloadType.PayloadType
        {
            get => (uint) PayloadType;
        }
    }
    /// <summary>
    /// Counterpart to ProtoSLSubscribeSharedChartReq, with the same tags and types but its own
    /// payload type member.
    /// </summary>
    [ProtoContract()]
    [DebuggerDisplay("PayloadType:{PayloadType};SharedChartId:{SharedChartId};Uuid:{Uuid}")]
    public class ProtoSLUnSubscribeSharedChartReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_UNSUBSCRIBE_SHARED_CHART_REQ)]
        public ProtoSocialPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_UNSUBSCRIBE_SHARED_CHART_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoSocialPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Keeps tag 2 and the Obsolete marking from the subscribe request, so both requests share
        /// one wire layout apart from field 1.
        /// </summary>
        [ProtoMember(2, Name = @"sharedChartId")]
        [Obsolete()]
        public long SharedChartId
        {
            get => __pbn__SharedChartId ?? default;
            set => __pbn__SharedChartId = value;
        }

        public bool ShouldSerializeSharedChartId() => __pbn__SharedChartId != null;
        public void ResetSharedChartId() => __pbn__SharedChartId = null;

        private long? __pbn__SharedChartId;

        [ProtoMember(3, Name = @"uuid")]
        [System.ComponentModel.DefaultValue("")]
        public string Uuid
        {
            get => __pbn__Uuid ?? "";
            set => __pbn__Uuid = value;
        }

        public bool ShouldSerializeUuid() => __pbn__Uuid != null;
        public void ResetUuid() => __pbn__Uuid = null;

        private string __pbn__Uuid;
        /// <summary>
        /// Same logging as the subscribe request: both optional fields are passed with their
        /// presence flags.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(SharedChartId, ShouldSerializeSharedChartId(), nameof(SharedChartId))
                .Property(Uuid, ShouldSerializeUuid(), nameof(Uuid));
        }

        /// <summary>
        /// The cast keeps the enum's underlying number, so the uint changes only if the enum
        /// member's value changes.
        /// </summary>
        uint IHasPayloadType.PayloadType
        {
            get => (uint) PayloadType;
        }
    }

}
