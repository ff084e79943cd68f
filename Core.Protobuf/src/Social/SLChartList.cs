#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Core.Protobuf.Social
{

    [global::ProtoBuf.ProtoContract()]
    public partial class ProtoSLDeleteChartRes : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Response whose only field is the payload type, so it has neither a Log method nor a
        /// DebuggerDisplay. The extension field keeps any fields read from the wire that this
        /// contract does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Passing the field by ref lets protobuf-net create and store the extension object in
        /// place on first use; with createIfMissing false nothing is allocated.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means the payload type was never assigned, a state the getter's fallback would
        /// otherwise hide and which ShouldSerializePayloadType depends on.
        /// </summary>
        private global::System.Nullable<global::Core.Protobuf.Social.ProtoSocialPayloadType> __pbn__PayloadType;
        /// <summary>
        /// Field 1; the DefaultValue attribute matches the getter's fallback, so leaving the value
        /// off the wire gives a reader the same result.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_DELETE_CHART_RES)]
        public ProtoSocialPayloadType PayloadType
        {
            // Unset reads as PROTO_SL_DELETE_CHART_RES, so a freshly constructed instance already
            // reports its own message type.
            get { return __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_DELETE_CHART_RES; }
            // Any assignment, even of the default constant, marks the field as set so it will be
            // written.
            set { __pbn__PayloadType = value; }
        }

        /// <summary>
        /// protobuf-net calls ShouldSerialize&lt;Name&gt; methods by convention and skips field 1
        /// when this returns false, so an untouched payload type costs no bytes.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// Returns the field to the unset state: the getter falls back to the default and the field
        /// stops being written.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Hands the enum out as uint for code that handles messages through IHasPayloadType; the
        /// checked cast throws OverflowException instead of wrapping if the enum holds a negative
        /// number.
        /// </summary>
        uint global::Core.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    [global::ProtoBuf.ProtoContract()]
    [global::System.Diagnostics.DebuggerDisplay("DeletedSharedChart:{DeletedSharedChart};PayloadType:{PayloadType};Workspace:{Workspace}")]
    public partial class ProtoSLChartListReq : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject, global::Core.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Request carrying a required workspace string at field 2 and a list of ProtoSLSharedChart
        /// at field 3, alongside the payload type and extension data shared by every message here.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private global::System.Nullable<global::Core.Protobuf.Social.ProtoSocialPayloadType> __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_CHART_LIST_REQ)]
        public ProtoSocialPayloadType PayloadType
        {
            // Defaults to PROTO_SL_CHART_LIST_REQ; this constant is the only difference from the
            // payload type pattern of the other classes.
            get { return __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_CHART_LIST_REQ; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Passes both data fields to the builder, the list through ListProperty and the string
        /// through Property, with each call's result taking the next call.
        /// </summary>
        void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
            => builder
              .ListProperty(DeletedSharedChart, nameof(DeletedSharedChart))
              .Property(Workspace, nameof(Workspace))

          ;
    
        uint global::Core.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// IsRequired makes protobuf-net write field 2 even when it holds a default, unlike field
        /// 1, which waits on ShouldSerializePayloadType.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"workspace", IsRequired = true)]
        public string Workspace { get; set; }

        /// <summary>
        /// Getter-only and created with the instance, so it is never null; protobuf-net fills it by
        /// adding elements, and an empty list writes nothing for field 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"deletedSharedChart")]
        public global::System.Collections.Generic.List<ProtoSLSharedChart> DeletedSharedChart { get; } = new global::System.Collections.Generic.List<ProtoSLSharedChart>();

    }

    [global::ProtoBuf.ProtoContract()]
    [global::System.Diagnostics.DebuggerDisplay("Chart:{Chart};PayloadType:{PayloadType};SharedChart:{SharedChart}")]
    public partial class ProtoSLChartListRes : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject, global::Core.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Response holding two lists with the same element type at fields 2 and 3; the wire tag,
        /// not the chart itself, decides which list a chart lands in.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private global::System.Nullable<global::Core.Protobuf.Social.ProtoSocialPayloadType> __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_CHART_LIST_RES)]
        public ProtoSocialPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_CHART_LIST_RES; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Logs both lists in tag order; neither passes a set flag, since a list has no unset state
        /// apart from being empty.
        /// </summary>
        void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
            => builder
              .ListProperty(Chart, nameof(Chart))
              .ListProperty(SharedChart, nameof(SharedChart))

          ;
    
        uint global::Core.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);

        [global::ProtoBuf.ProtoMember(2, Name = @"chart")]
        public global::System.Collections.Generic.List<ProtoSLChart> Chart { get; } = new global::System.Collections.Generic.List<ProtoSLChart>();

        /// <summary>
        /// Shares ProtoSLChart with Chart at field 2; swapping the two tag numbers would move every
        /// chart into the other list on decode.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"sharedChart")]
        public global::System.Collections.Generic.List<ProtoSLChart> SharedChart { get; } = new global::System.Collections.Generic.List<ProtoSLChart>();

    }

    [global::ProtoBuf.ProtoContract()]
    [global::System.Diagnostics.DebuggerDisplay("PayloadType:{PayloadType};Uuid:{Uuid}")]
    public partial class ProtoSLChartByUuidReq : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject, global::Core.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Request whose only data is a repeated string at field 2, so one message can carry
        /// several entries.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private global::System.Nullable<global::Core.Protobuf.Social.ProtoSocialPayloadType> __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_CHART_BY_UUID_REQ)]
        public ProtoSocialPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_CHART_BY_UUID_REQ; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Uses ListProperty because Uuid is a List&lt;string&gt;, despite its singular name.
        /// </summary>
        void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
            => builder
              .ListProperty(Uuid, nameof(Uuid))

          ;
    
        uint global::Core.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Each element is written as its own field-2 entry; duplicates are kept as given, since
        /// List&lt;string&gt; does no filtering.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"uuid")]
        public global::System.Collections.Generic.List<string> Uuid { get; } = new global::System.Collections.Generic.List<string>();

    }

    [global::ProtoBuf.ProtoContract()]
    [global::System.Diagnostics.DebuggerDisplay("Chart:{Chart};PayloadType:{PayloadType}")]
    public partial class ProtoSLChartByUuidRes : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject, global::Core.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Response returning one list of ProtoSLChart at field 2, the same element type used by
        /// both lists in ProtoSLChartListRes.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private global::System.Nullable<global::Core.Protobuf.Social.ProtoSocialPayloadType> __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_CHART_BY_UUID_RES)]
        public ProtoSocialPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_CHART_BY_UUID_RES; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
            => builder
              .ListProperty(Chart, nameof(Chart))

          ;
    
        uint global::Core.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Present and empty on a fresh instance; callers add to it rather than replace it, as
        /// there is no setter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"chart")]
        public global::System.Collections.Generic.List<ProtoSLChart> Chart { get; } = new global::System.Collections.Generic.List<ProtoSLChart>();

    }

    [global::ProtoBuf.ProtoContract()]
    [global::System.Diagnostics.DebuggerDisplay("PayloadType:{PayloadType};Workspace:{Workspace}")]
    public partial class ProtoSLChartMetadataListReq : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject, global::Core.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Request with one required workspace string at field 2 and no lists.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private global::System.Nullable<global::Core.Protobuf.Social.ProtoSocialPayloadType> __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_CHART_METADATA_LIST_REQ)]
        public ProtoSocialPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_CHART_METADATA_LIST_REQ; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Logs only Workspace; none of the Log methods here pass the payload type to the builder.
        /// </summary>
        void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
            => builder
              .Property(Workspace, nameof(Workspace))

          ;
    
        uint global::Core.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// A plain auto-property with no nullable backing field, so there is no ShouldSerialize
        /// method and no unset state; IsRequired has it written regardless.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"workspace", IsRequired = true)]
        public string Workspace { get; set; }

    }

    [global::ProtoBuf.ProtoContract()]
    [global::System.Diagnostics.DebuggerDisplay("Metadata:{Metadata};PayloadType:{PayloadType}")]
    public partial class ProtoSLChartMetadataListRes : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject, global::Core.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Response returning a list of ProtoSLChartMetadata at field 2.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private global::System.Nullable<global::Core.Protobuf.Social.ProtoSocialPayloadType> __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_CHART_METADATA_LIST_RES)]
        public ProtoSocialPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_CHART_METADATA_LIST_RES; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
            => builder
              .ListProperty(Metadata, nameof(Metadata))

          ;
    
        uint global::Core.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Filled by appending on decode; an empty list means no field-2 entries arrived.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"metadata")]
        public global::System.Collections.Generic.List<ProtoSLChartMetadata> Metadata { get; } = new global::System.Collections.Generic.List<ProtoSLChartMetadata>();

    }

    [global::ProtoBuf.ProtoContract()]
    public partial class ProtoSLWorkspaceListReq : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Request with no fields beyond the payload type, like ProtoSLDeleteChartRes; an instance
        /// whose payload type was never set writes no declared fields at all.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private global::System.Nullable<global::Core.Protobuf.Social.ProtoSocialPayloadType> __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_WORKSPACE_LIST_REQ)]
        public ProtoSocialPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_WORKSPACE_LIST_REQ; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint global::Core.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    [global::ProtoBuf.ProtoContract()]
    [global::System.Diagnostics.DebuggerDisplay("PayloadType:{PayloadType};Workspace:{Workspace}")]
    public partial class ProtoSLWorkspaceListRes : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject, global::Core.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Response listing workspaces as plain strings at field 2.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private global::System.Nullable<global::Core.Protobuf.Social.ProtoSocialPayloadType> __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_WORKSPACE_LIST_RES)]
        public ProtoSocialPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_WORKSPACE_LIST_RES; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
            => builder
              .ListProperty(Workspace, nameof(Workspace))

          ;
    
        uint global::Core.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Unlike the required Workspace string in the requests, this Workspace is a list and
        /// carries no IsRequired flag; an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"workspace")]
        public global::System.Collections.Generic.List<string> Workspace { get; } = new global::System.Collections.Generic.List<string>();

    }

    [global::ProtoBuf.ProtoContract()]
    [global::System.Diagnostics.DebuggerDisplay("ChartObject:{ChartObject};MediumScreenshotData:{MediumScreenshotData};Operation:{Operation};Parameters:{Parameters};PayloadType:{PayloadType};SharedChart:{SharedChart};SmallScreenshotData:{SmallScreenshotData}")]
    public partial class ProtoSLCrudSharedChartReq : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject, global::Core.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Request carrying an operation, a shared chart, two screenshot strings, a list of chart
        /// objects and a byte array. Members are declared out of tag order, with tags 1 to 7 spread
        /// across the class; the wire follows the tag numbers, not declaration order.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private global::System.Nullable<global::Core.Protobuf.Social.ProtoSocialPayloadType> __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_CRUD_SHARED_CHART_REQ)]
        public ProtoSocialPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_CRUD_SHARED_CHART_REQ; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Null marks the small screenshot as unset; an assigned empty string still counts as set.
        /// </summary>
        private string __pbn__SmallScreenshotData;
        /// <summary>
        /// Field 4; DefaultValue("") matches the getter's fallback.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"smallScreenshotData")]
        [global::System.ComponentModel.DefaultValue("")]
        public string SmallScreenshotData
        {
            // Never yields null: unset reads as the empty string, so this getter cannot tell unset
            // from empty, and ShouldSerializeSmallScreenshotData must be used instead.
            get { return __pbn__SmallScreenshotData ?? ""; }
            set { __pbn__SmallScreenshotData = value; }
        }

        /// <summary>
        /// True once any value, including the empty string, has been assigned; assigning null
        /// returns the field to unset.
        /// </summary>
        public bool ShouldSerializeSmallScreenshotData() => __pbn__SmallScreenshotData != null;
        public void ResetSmallScreenshotData() => __pbn__SmallScreenshotData = null;

        /// <summary>
        /// Uses the same set/unset scheme as the small screenshot, under field 5.
        /// </summary>
        private string __pbn__MediumScreenshotData;
        [global::ProtoBuf.ProtoMember(5, Name = @"mediumScreenshotData")]
        [global::System.ComponentModel.DefaultValue("")]
        public string MediumScreenshotData
        {
            get { return __pbn__MediumScreenshotData ?? ""; }
            set { __pbn__MediumScreenshotData = value; }
        }

        public bool ShouldSerializeMediumScreenshotData() => __pbn__MediumScreenshotData != null;
        public void ResetMediumScreenshotData() => __pbn__MediumScreenshotData = null;

        /// <summary>
        /// Unlike the two strings, the byte array has no DefaultValue and no fallback, so the
        /// getter returns null while unset.
        /// </summary>
        private byte[] __pbn__Parameters;
        [global::ProtoBuf.ProtoMember(7, Name = @"parameters")]
        public byte[] Parameters
        {
            get { return __pbn__Parameters; }
            set { __pbn__Parameters = value; }
        }

        /// <summary>
        /// Field 7 is skipped only when null; a zero-length array is not null and is still written.
        /// </summary>
        public bool ShouldSerializeParameters() => __pbn__Parameters != null;

        public void ResetParameters() => __pbn__Parameters = null;

        /// <summary>
        /// The three optional fields also pass their ShouldSerialize result, so the builder can
        /// tell an unset value from an assigned one; required fields and the list are passed
        /// without it. Calls run in alphabetical order of property name, not tag order.
        /// </summary>
        void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
            => builder
              .ListProperty(ChartObject, nameof(ChartObject))
              .Property(MediumScreenshotData, ShouldSerializeMediumScreenshotData(), nameof(MediumScreenshotData))
              .Property(Operation, nameof(Operation))
              .Property(Parameters, ShouldSerializeParameters(), nameof(Parameters))
              .Property(SharedChart, nameof(SharedChart))
              .Property(SmallScreenshotData, ShouldSerializeSmallScreenshotData(), nameof(SmallScreenshotData))

          ;
    
        uint global::Core.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Starts as CREATE from the initializer, and IsRequired writes field 2 even then, so the
        /// operation is always explicit on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"operation", IsRequired = true)]
        public ProtoSLCrudOperation Operation { get; set; } = ProtoSLCrudOperation.CREATE;

        /// <summary>
        /// Required at field 3 but has no initializer, so it is null on a new instance until
        /// assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"sharedChart", IsRequired = true)]
        public ProtoSLSharedChart SharedChart { get; set; }

        /// <summary>
        /// On the wire, field 6 falls between the screenshot fields 4 and 5 and Parameters at 7,
        /// although it is declared last.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"chartObject")]
        public global::System.Collections.Generic.List<ProtoSLChartObject> ChartObject { get; } = new global::System.Collections.Generic.List<ProtoSLChartObject>();

    }

    [global::ProtoBuf.ProtoContract()]
    [global::System.Diagnostics.DebuggerDisplay("PayloadType:{PayloadType};SharedChartId:{SharedChartId}")]
    public partial class ProtoSLCrudSharedChartRes : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject, global::Core.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Response returning one required long id at field 2.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private global::System.Nullable<global::Core.Protobuf.Social.ProtoSocialPayloadType> __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_CRUD_SHARED_CHART_RES)]
        public ProtoSocialPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_CRUD_SHARED_CHART_RES; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
            => builder
              .Property(SharedChartId, nameof(SharedChartId))

          ;
    
        uint global::Core.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Because the field is required, an id of 0 is still written as field 2 rather than
        /// omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"sharedChartId", IsRequired = true)]
        public long SharedChartId { get; set; }

    }

    [global::ProtoBuf.ProtoContract()]
    [global::System.Diagnostics.DebuggerDisplay("PayloadType:{PayloadType};SharedChartId:{SharedChartId}")]
    public partial class ProtoSLSharedChartParametersReq : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject, global::Core.Protobuf.Common.IHasPayloadType
    {
        /// <summary>
        /// Request naming a shared chart by a long id at field 2. Apart from the payload type
        /// default, it has the same shape as ProtoSLCrudSharedChartRes.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private global::System.Nullable<global::Core.Protobuf.Social.ProtoSocialPayloadType> __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_PARAMETERS_REQ)]
        public ProtoSocialPayloadType PayloadType
        {
            // Defaults to PROTO_SL_SHARED_CHART_PARAMETERS_REQ; only field 1 separates this
            // message from the CRUD response on the wire.
            get { return __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_SHARED_CHART_PARAMETERS_REQ; }
            set { __pbn__PayloadType = value; }
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
            => builder
              .Property(SharedChartId, nameof(SharedChartId))

          ;
    
        /// <summary>
        /// Converts the getter's result, not the backing field, so an unset payload type still
        /// yields this class's default as uint.
        /// </summary>
        uint global::Core.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);

        [global::ProtoBuf.ProtoMember(2, Name = @"sharedChartId", IsRequired = true)]
        public long SharedChartId { get; set; }

    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
