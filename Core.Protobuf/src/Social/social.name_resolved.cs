/*
 * Defines message contracts for protobuf-net in the Social namespace: algorithm access grants,
 * file links, per-algorithm account lists, symbol names, cloud run limits, shared charts, chart
 * objects and charts with metadata. Each class maps properties to numbered wire fields through
 * ProtoMember attributes. Required fields are written on every serialization. Optional scalars and
 * strings keep a nullable backing field, whose ShouldSerialize and Reset methods tell protobuf-net
 * whether that field is present. Every class keeps wire fields it does not know in an extension
 * slot, and implements an explicit Log method that feeds each property into a shared log builder.
 * ProtoSLChart nests ProtoSLChartMetadata and ProtoSLSharedChart, and ProtoSLSharedChartInfo nests
 * ProtoSLSharedChart.
 */
namespace Core.Protobuf.Social
{
  /// <summary>
  /// Describes one access grant to an algorithm: the algorithm id and title, its type and access
  /// type, price, a deletion flag, and lists that restrict brokers, plant ids and internal
  /// versions. Fields 1 to 4, 6, 9 and 10 are required. Price and LiveOnly are optional with
  /// presence tracking, and fields 7, 11 and 12 are repeated.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Diagnostics.DebuggerDisplay("AccessId:{AccessId};AccessType:{AccessType};AlgorithmDeleted:{AlgorithmDeleted};AlgorithmId:{AlgorithmId};AlgorithmType:{AlgorithmType};AllowedBrokerName:{AllowedBrokerName};AllowedInternalAlgoVersion:{AllowedInternalAlgoVersion};AllowedPlantId:{AllowedPlantId};LiveOnly:{LiveOnly};Price:{Price};Title:{Title};UtcCreateTimestamp:{UtcCreateTimestamp}")]
  public class ProtoSLAlgoAccess : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject
  {
    /// <summary>
    /// Holds wire fields this contract has no member for, so they survive a read-then-write round
    /// trip. It stays null until GetExtensionObject is asked to create it.
    /// </summary>
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Null means Price was never set or was reset. Whether this field is null, not the price
    /// itself, decides whether field 5 is written.
    /// </summary>
    private long? __pbn__Price;
    /// <summary>
    /// Same presence scheme as Price, for field 8: null means absent, and any assigned value,
    /// including false, means present.
    /// </summary>
    private bool? __pbn__LiveOnly;
    /// <summary>
    /// protobuf-net calls this to reach the extension store, passing the backing field by
    /// reference. With createIfMissing false it may return null; with true it allocates the store
    /// in place.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    
    /// <summary>
    /// Required, so protobuf-net writes field 1 on every serialization, even when the id is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"algorithmId", IsRequired = true)]
    public long AlgorithmId { get; set; }
    
    /// <summary>
    /// "title"
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"title", IsRequired = true)]
    public string Title { get; set; }
    
    /// <summary>
    /// The initializer makes each new instance start as BOT. The field is required, so it is always
    /// written, and a reader ends up with the sender's value rather than this default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name = @"algorithmType", IsRequired = true)]
    public ProtoSLAlgoType AlgorithmType { get; set; } = ProtoSLAlgoType.BOT;
    
    /// <summary>
    /// A new instance starts as PAY_ONCE_WITH_SOURCE_CODE. Like AlgorithmType, this field is
    /// required and always goes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"accessType", IsRequired = true)]
    public ProtoSLAlgoAccessType AccessType { get; set; } = ProtoSLAlgoAccessType.PAY_ONCE_WITH_SOURCE_CODE;
    
    /// <summary>
    /// Negative value means that no price available
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name = @"price")]
    public long Price
    {
      // An unset price reads as 0, not as a negative number. A 0 here can therefore be either an
      // explicit price of 0 or no field at all; ShouldSerializePrice tells them apart.
      get => __pbn__Price.GetValueOrDefault();
      // Any assignment marks the field present, including 0 or a negative value, so that value
      // will be written.
      set => __pbn__Price = value;
    }
    /// <summary>
    /// protobuf-net finds this method by naming convention and calls it before writing field 5. For
    /// example, after Price = -1 it returns true and -1 goes on the wire; after ResetPrice it
    /// returns false and nothing is written.
    /// </summary>
    public bool ShouldSerializePrice() => __pbn__Price != null;
    /// <summary>
    /// Clears presence, so the next serialization omits field 5 and the getter falls back to 0.
    /// </summary>
    public void ResetPrice() => __pbn__Price = default(long?);

    /// <summary>
    /// "Access to the algorithm is closed"
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name = @"algorithmDeleted", IsRequired = true)]
    public bool AlgorithmDeleted { get; set; }
    
    /// <summary>
    /// This list is get-only and created with the instance, so it is never null. Deserialization
    /// adds each received name to it, and callers fill it with Add rather than replacing it. An
    /// empty list puts nothing on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name = @"allowedBrokerName")]
    public global::System.Collections.Generic.List<string> AllowedBrokerName { get; } = new global::System.Collections.Generic.List<string>();
    
    /// <summary>
    /// Optional flag on field 8; when unset it reads as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name = @"liveOnly")]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool LiveOnly
    {
      get => __pbn__LiveOnly.GetValueOrDefault();
      set => __pbn__LiveOnly = value;
    }
    /// <summary>
    /// Returns true once LiveOnly has been assigned, even to false, so an explicit false is still
    /// sent.
    /// </summary>
    public bool ShouldSerializeLiveOnly() => __pbn__LiveOnly != null;
    public void ResetLiveOnly() => __pbn__LiveOnly = default(bool?);
    
    /// <summary>
    /// Required. Log passes it through TimestampProperty, so the builder handles this long as a
    /// timestamp rather than a plain number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name = @"utcCreateTimestamp", IsRequired = true)]
    public long UtcCreateTimestamp { get; set; }
    
    /// <summary>
    /// Field 10 is required even though it is declared after optional fields. Tags, not declaration
    /// order, fix the wire layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name = @"accessId", IsRequired = true)]
    public long AccessId { get; set; }
    
    /// <summary>
    /// Works like AllowedBrokerName: created with the instance, never null, and filled by
    /// deserialization appending entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, Name = @"allowedPlantId")]
    public global::System.Collections.Generic.List<string> AllowedPlantId { get; } = new global::System.Collections.Generic.List<string>();
    
    /// <summary>
    /// Unlike the two lists, this is a settable array that starts null. It stays null when no field
    /// 12 arrives. An empty array writes no elements, so the receiver also sees null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, Name = @"allowedInternalAlgoVersion")]
    public long[] AllowedInternalAlgoVersion { get; set; }
    
    /// <summary>
    /// Explicit interface implementation, so it can only be called through an ILoggableProtoObject
    /// reference.
    /// </summary>
    void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
    {
      // Properties are passed in alphabetical order, not tag order. Optional scalars also pass
      // their ShouldSerialize result, so the builder gets presence along with each value.
      // Collections go through ListProperty with no options.
      builder
        .Property(this.AccessId, "AccessId")
        .Property(this.AccessType, "AccessType")
        .Property(this.AlgorithmDeleted, "AlgorithmDeleted")
        .Property(this.AlgorithmId, "AlgorithmId")
        .Property(this.AlgorithmType, "AlgorithmType")
        .ListProperty(this.AllowedBrokerName, "AllowedBrokerName", global::Core.Protobuf.Common.ListPropertyOptions.None)
        .ListProperty(this.AllowedInternalAlgoVersion, "AllowedInternalAlgoVersion", global::Core.Protobuf.Common.ListPropertyOptions.None)
        .ListProperty(this.AllowedPlantId, "AllowedPlantId", global::Core.Protobuf.Common.ListPropertyOptions.None)
        #pragma warning disable 612
        .Property(this.LiveOnly, this.ShouldSerializeLiveOnly(), "LiveOnly")
        .Property(this.Price, this.ShouldSerializePrice(), "Price")
        .Property(this.Title, "Title")
        .TimestampProperty(this.UtcCreateTimestamp, "UtcCreateTimestamp");
        #pragma warning restore 612
    }
  }
  
  /// <summary>
  /// Pairs a file type with a URL. Both fields are required, so both are written every time.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Diagnostics.DebuggerDisplay("Type:{Type};Url:{Url}")]
  public class ProtoSLFileInfo : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    
    /// <summary>
    /// A new instance starts as BACKTESTING_REPORT_FULL until a value is assigned or read from the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"type", IsRequired = true)]
    public ProtoSLFileType Type { get; set; } = ProtoSLFileType.BACKTESTING_REPORT_FULL;
    
    [global::ProtoBuf.ProtoMember(2, Name = @"url", IsRequired = true)]
    public string Url { get; set; }
    
    /// <summary>
    /// Both properties are logged without a presence flag because both are required.
    /// </summary>
    void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
        #pragma warning disable 612
        .Property(this.Type, "Type")
        .Property(this.Url, "Url");
        #pragma warning restore 612
    }
  }
  
  /// <summary>
  /// Links a required algorithm id to two optional arrays of account ids. Per the field comments,
  /// null in either array means no restriction of that kind.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Diagnostics.DebuggerDisplay("AlgorithmId:{AlgorithmId};PellaroTraderAccountId:{PellaroTraderAccountId};LimitFilteredPellaroTraderAccountId:{LimitFilteredPellaroTraderAccountId}")]
  public class ProtoSLAccountListForAlgo : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    
    [global::ProtoBuf.ProtoMember(1, Name = @"algorithmId", IsRequired = true)]
    public long AlgorithmId { get; set; }
    
    /// <summary>
    /// null - no account restriction
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"pellaroTraderAccountId")]
    public long[] PellaroTraderAccountId { get; set; }
    
    /// <summary>
    /// null - no limit restriction
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name = @"limitFilteredPellaroTraderAccountId")]
    public long[] LimitFilteredPellaroTraderAccountId { get; set; }
    
    /// <summary>
    /// Both arrays go to ListProperty even when null. A repeated field with no elements puts
    /// nothing on the wire, so an empty array sent here reaches the receiver as null.
    /// </summary>
    void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
        .Property(this.AlgorithmId, "AlgorithmId")
        .ListProperty(this.PellaroTraderAccountId, "PellaroTraderAccountId", global::Core.Protobuf.Common.ListPropertyOptions.None)
        .ListProperty(this.LimitFilteredPellaroTraderAccountId, "LimitFilteredPellaroTraderAccountId", global::Core.Protobuf.Common.ListPropertyOptions.None);
    }
  }
  
  /// <summary>
  /// Carries a required symbol name and an optional display name.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Diagnostics.DebuggerDisplay("DisplayName:{DisplayName};Name:{Name}")]
  public class ProtoSLSymbolInfo : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Null means DisplayName is absent. An explicitly assigned empty string is kept and counts as
    /// present.
    /// </summary>
    private string __pbn__DisplayName;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    
    [global::ProtoBuf.ProtoMember(1, Name = @"name", IsRequired = true)]
    public string Name { get; set; }
    
    [global::ProtoBuf.ProtoMember(2, Name = @"displayName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string DisplayName
    {
      // When unset, the getter returns an empty string, so read ShouldSerializeDisplayName to tell
      // absent from explicitly empty.
      get => __pbn__DisplayName ?? "";
      set => __pbn__DisplayName = value;
    }
    /// <summary>
    /// Setting DisplayName to an empty string still returns true here and writes field 2. Only
    /// ResetDisplayName, or assigning null, clears it.
    /// </summary>
    public bool ShouldSerializeDisplayName() => __pbn__DisplayName != null;
    public void ResetDisplayName() => __pbn__DisplayName = null;
    
    void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
    {
      // Name is logged without a flag because it is required.
      builder
        .Property(this.DisplayName, this.ShouldSerializeDisplayName(), "DisplayName")
        .Property(this.Name, "Name");
    }
  }
  
  /// <summary>
  /// Holds run limits for one access type: two instance counts and two running times, split into
  /// demo and live. All five fields are required.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Diagnostics.DebuggerDisplay("AccessType:{AccessType};DemoInstanceCount:{DemoInstanceCount};DemoRunningTimeSec:{DemoRunningTimeSec};LiveInstanceCount:{LiveInstanceCount};LiveRunningTimeSec:{LiveRunningTimeSec}")]
  public class ProtoSLAlgoCloudLimit : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    
    [global::ProtoBuf.ProtoMember(1, Name = @"accessType", IsRequired = true)]
    public ProtoSLAlgoAccessType AccessType { get; set; } = ProtoSLAlgoAccessType.PAY_ONCE_WITH_SOURCE_CODE;
    
    /// <summary>
    /// These are plain ints with no presence tracking. Because they are required, each of the four
    /// numbers is always on the wire, and a 0 is sent as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"demoInstanceCount", IsRequired = true)]
    public int DemoInstanceCount { get; set; }
    
    [global::ProtoBuf.ProtoMember(3, Name = @"demoRunningTimeSec", IsRequired = true)]
    public int DemoRunningTimeSec { get; set; }
    
    [global::ProtoBuf.ProtoMember(4, Name = @"liveInstanceCount", IsRequired = true)]
    public int LiveInstanceCount { get; set; }
    
    [global::ProtoBuf.ProtoMember(5, Name = @"liveRunningTimeSec", IsRequired = true)]
    public int LiveRunningTimeSec { get; set; }
    
    void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
        .Property(this.AccessType, "AccessType")
        .Property(this.DemoInstanceCount, "DemoInstanceCount")
        .Property(this.DemoRunningTimeSec, "DemoRunningTimeSec")
        .Property(this.LiveInstanceCount, "LiveInstanceCount")
        .Property(this.LiveRunningTimeSec, "LiveRunningTimeSec");
    }
  }
  
  /// <summary>
  /// Describes a shared chart keyed by the required Uuid. Every other field is optional with a
  /// nullable backing field. Several members are marked Obsolete, so reading them raises warning
  /// 612 unless it is suppressed.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Diagnostics.DebuggerDisplay("BrokerName:{BrokerName};CreateTimestamp:{CreateTimestamp};Description:{Description};Environment:{Environment};Period:{Period};ScreenShotData:{ScreenShotData};SharedChartId:{SharedChartId};SymbolName:{SymbolName};Title:{Title};UnifiedSymbolId:{UnifiedSymbolId};UtcLastUpdateTimestamp:{UtcLastUpdateTimestamp};Uuid:{Uuid}")]
  public class ProtoSLSharedChart : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// One nullable backing field per optional member. Null means absent and keeps that field off
    /// the wire.
    /// </summary>
    private long? __pbn__SharedChartId;
    private string __pbn__Title;
    private string __pbn__Description;
    private long? __pbn__UnifiedSymbolId;
    private string __pbn__SymbolName;
    private long? __pbn__CreateTimestamp;
    private long? __pbn__UtcLastUpdateTimestamp;
    private string __pbn__ScreenShotData;
    private string __pbn__BrokerName;
    private string __pbn__Environment;
    private string __pbn__Period;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    
    /// <summary>
    /// Marked Obsolete but still field 1 on the wire: when set it is written, and when received it
    /// is read like any other field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"sharedChartId")]
    [global::System.Obsolete]
    public long SharedChartId
    {
      get => __pbn__SharedChartId.GetValueOrDefault();
      set => __pbn__SharedChartId = value;
    }
    public bool ShouldSerializeSharedChartId() => __pbn__SharedChartId != null;
    public void ResetSharedChartId() => __pbn__SharedChartId = default(long?);
    
    /// <summary>
    /// This is the only required member of the class, so it is the one field written on every
    /// serialization.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"uuid", IsRequired = true)]
    public string Uuid { get; set; }
    
    [global::ProtoBuf.ProtoMember(3, Name = @"title")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Title
    {
      // Unset reads as an empty string. The other optional strings in this class follow the same
      // null-backed pattern.
      get => __pbn__Title ?? "";
      set => __pbn__Title = value;
    }
    /// <summary>
    /// Presence comes from the backing field, so Title = "" still writes field 3, while ResetTitle
    /// removes it.
    /// </summary>
    public bool ShouldSerializeTitle() => __pbn__Title != null;
    public void ResetTitle() => __pbn__Title = null;
    
    [global::ProtoBuf.ProtoMember(4, Name = @"description")]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Obsolete]
    public string Description
    {
      get => __pbn__Description ?? "";
      set => __pbn__Description = value;
    }
    public bool ShouldSerializeDescription() => __pbn__Description != null;
    public void ResetDescription() => __pbn__Description = null;
    
    /// <summary>
    /// Obsolete optional long. It reads as 0 when unset, and ShouldSerializeUnifiedSymbolId tells
    /// that apart from a sent 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name = @"unifiedSymbolId")]
    [global::System.Obsolete]
    public long UnifiedSymbolId
    {
      get => __pbn__UnifiedSymbolId.GetValueOrDefault();
      set => __pbn__UnifiedSymbolId = value;
    }
    public bool ShouldSerializeUnifiedSymbolId() => __pbn__UnifiedSymbolId != null;
    public void ResetUnifiedSymbolId() => __pbn__UnifiedSymbolId = default(long?);
    
    [global::ProtoBuf.ProtoMember(6, Name = @"symbolName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string SymbolName
    {
      get => __pbn__SymbolName ?? "";
      set => __pbn__SymbolName = value;
    }
    public bool ShouldSerializeSymbolName() => __pbn__SymbolName != null;
    public void ResetSymbolName() => __pbn__SymbolName = null;
    
    /// <summary>
    /// Obsolete optional timestamp. Log passes it through TimestampProperty along with its presence
    /// flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name = @"createTimestamp")]
    [global::System.Obsolete]
    public long CreateTimestamp
    {
      get => __pbn__CreateTimestamp.GetValueOrDefault();
      set => __pbn__CreateTimestamp = value;
    }
    public bool ShouldSerializeCreateTimestamp() => __pbn__CreateTimestamp != null;
    public void ResetCreateTimestamp() => __pbn__CreateTimestamp = default(long?);
    
    /// <summary>
    /// Obsolete here. The property of the same name on ProtoSLChartMetadata is not marked obsolete.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name = @"utcLastUpdateTimestamp")]
    [global::System.Obsolete]
    public long UtcLastUpdateTimestamp
    {
      get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault();
      set => __pbn__UtcLastUpdateTimestamp = value;
    }
    public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
    public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = default(long?);
    
    /// <summary>
    /// /use ChartData instead
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name = @"screenShotData")]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Obsolete]
    public string ScreenShotData
    {
      get => __pbn__ScreenShotData ?? "";
      set => __pbn__ScreenShotData = value;
    }
    public bool ShouldSerializeScreenShotData() => __pbn__ScreenShotData != null;
    public void ResetScreenShotData() => __pbn__ScreenShotData = null;
    
    [global::ProtoBuf.ProtoMember(10, Name = @"brokerName")]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Obsolete]
    public string BrokerName
    {
      get => __pbn__BrokerName ?? "";
      set => __pbn__BrokerName = value;
    }
    public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
    public void ResetBrokerName() => __pbn__BrokerName = null;
    
    [global::ProtoBuf.ProtoMember(11, Name = @"environment")]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Obsolete]
    public string Environment
    {
      get => __pbn__Environment ?? "";
      set => __pbn__Environment = value;
    }
    public bool ShouldSerializeEnvironment() => __pbn__Environment != null;
    public void ResetEnvironment() => __pbn__Environment = null;
    
    /// <summary>
    /// Optional and not marked Obsolete, like Title and SymbolName.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, Name = @"period")]
    [global::System.ComponentModel.DefaultValue("")]
    public string Period
    {
      get => __pbn__Period ?? "";
      set => __pbn__Period = value;
    }
    public bool ShouldSerializePeriod() => __pbn__Period != null;
    public void ResetPeriod() => __pbn__Period = null;
    
    void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
    {
      builder
        .Property(this.BrokerName, this.ShouldSerializeBrokerName(), "BrokerName")
        #pragma warning disable 612
        .TimestampProperty(this.CreateTimestamp, this.ShouldSerializeCreateTimestamp(), "CreateTimestamp")
        .Property(this.Description, this.ShouldSerializeDescription(), "Description")
        #pragma warning restore 612
        .Property(this.Environment, this.ShouldSerializeEnvironment(), "Environment")
        .Property(this.Period, this.ShouldSerializePeriod(), "Period")
        #pragma warning disable 612
        .Property(this.ScreenShotData, this.ShouldSerializeScreenShotData(), "ScreenShotData")
        #pragma warning restore 612
        #pragma warning disable 612
        .Property(this.SharedChartId, this.ShouldSerializeSharedChartId(), "SharedChartId")
        #pragma warning restore 612
        .Property(this.SymbolName, this.ShouldSerializeSymbolName(), "SymbolName")
        .Property(this.Title, this.ShouldSerializeTitle(), "Title")
        #pragma warning disable 612
        .Property(this.UnifiedSymbolId, this.ShouldSerializeUnifiedSymbolId(), "UnifiedSymbolId")
        .TimestampProperty(this.UtcLastUpdateTimestamp, this.ShouldSerializeUtcLastUpdateTimestamp(), "UtcLastUpdateTimestamp")
        #pragma warning restore 612
        .Property(this.Uuid, "Uuid");
    }
  }
  
  /// <summary>
  /// Wraps a ProtoSLSharedChart with a required user id, plus an optional view count and an
  /// optional recommended broker name.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Diagnostics.DebuggerDisplay("RecommendedBrokerName:{RecommendedBrokerName};SharedChart:{SharedChart};UserId:{UserId};ViewsCount:{ViewsCount}")]
  public class ProtoSLSharedChartInfo : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private int? __pbn__ViewsCount;
    private string __pbn__RecommendedBrokerName;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    
    [global::ProtoBuf.ProtoMember(1, Name = @"userId", IsRequired = true)]
    public long UserId { get; set; }
    
    /// <summary>
    /// Required nested message. Log passes it whole to Property as one object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"sharedChart", IsRequired = true)]
    public ProtoSLSharedChart SharedChart { get; set; }
    
    [global::ProtoBuf.ProtoMember(3, Name = @"viewsCount")]
    public int ViewsCount
    {
      // Unset reads as 0. ShouldSerializeViewsCount tells an explicit count of 0 apart from a
      // missing field.
      get => __pbn__ViewsCount.GetValueOrDefault();
      set => __pbn__ViewsCount = value;
    }
    public bool ShouldSerializeViewsCount() => __pbn__ViewsCount != null;
    public void ResetViewsCount() => __pbn__ViewsCount = default(int?);
    
    [global::ProtoBuf.ProtoMember(4, Name = @"recommendedBrokerName")]
    [global::System.ComponentModel.DefaultValue("")]
    public string RecommendedBrokerName
    {
      // Unset reads as an empty string. Presence follows the backing field, as in
      // ProtoSLSymbolInfo.DisplayName.
      get => __pbn__RecommendedBrokerName ?? "";
      set => __pbn__RecommendedBrokerName = value;
    }
    public bool ShouldSerializeRecommendedBrokerName() => __pbn__RecommendedBrokerName != null;
    public void ResetRecommendedBrokerName() => __pbn__RecommendedBrokerName = null;
    
    void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
    {
      // Only the two optional members carry presence flags; UserId and SharedChart are required
      // and logged plainly.
      builder
        .Property(this.RecommendedBrokerName, this.ShouldSerializeRecommendedBrokerName(), "RecommendedBrokerName")
        .Property(this.SharedChart, "SharedChart")
        .Property(this.UserId, "UserId")
        .Property(this.ViewsCount, this.ShouldSerializeViewsCount(), "ViewsCount");
    }
  }
  
  /// <summary>
  /// One chart object: a required uuid, type, byte payload and last-update time. No member has tag
  /// 1, so a field 1 arriving on the wire is kept in the extension data.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Diagnostics.DebuggerDisplay("ChartObject:{ChartObject};ChartObjectUuid:{ChartObjectUuid};Type:{Type};UtcLastUpdateTimestamp:{UtcLastUpdateTimestamp}")]
  public class ProtoSLChartObject : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    
    [global::ProtoBuf.ProtoMember(2, Name = @"chartObjectUuid", IsRequired = true)]
    public string ChartObjectUuid { get; set; }
    
    [global::ProtoBuf.ProtoMember(3, Name = @"type", IsRequired = true)]
    public ProtoSLChartObjectType Type { get; set; } = ProtoSLChartObjectType.CHART_OBJECT;
    
    /// <summary>
    /// The payload is held as raw bytes and not interpreted here. Log passes it whole to the
    /// builder.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"chartObject", IsRequired = true)]
    public byte[] ChartObject { get; set; }
    
    [global::ProtoBuf.ProtoMember(5, Name = @"utcLastUpdateTimestamp", IsRequired = true)]
    public long UtcLastUpdateTimestamp { get; set; }
    
    void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
    {
      // All four members are required, so none of them passes a presence flag.
      builder
        .Property(this.ChartObject, "ChartObject")
        .Property(this.ChartObjectUuid, "ChartObjectUuid")
        .Property(this.Type, "Type")
        .TimestampProperty(this.UtcLastUpdateTimestamp, "UtcLastUpdateTimestamp");
    }
  }
  
  /// <summary>
  /// Identity and sharing state of a chart. Uuid, Workspace and Shared are required; the
  /// last-update time and CustomData are optional.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Diagnostics.DebuggerDisplay("CustomData:{CustomData};Shared:{Shared};UtcLastUpdateTimestamp:{UtcLastUpdateTimestamp};Uuid:{Uuid};Workspace:{Workspace}")]
  public class ProtoSLChartMetadata : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private long? __pbn__UtcLastUpdateTimestamp;
    private string __pbn__CustomData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    
    [global::ProtoBuf.ProtoMember(1, Name = @"uuid", IsRequired = true)]
    public string Uuid { get; set; }
    
    [global::ProtoBuf.ProtoMember(2, Name = @"workspace", IsRequired = true)]
    public string Workspace { get; set; }
    
    [global::ProtoBuf.ProtoMember(3, Name = @"shared", IsRequired = true)]
    public bool Shared { get; set; }
    
    /// <summary>
    /// Optional here, unlike the required timestamp of the same name on ProtoSLChartObject, so
    /// metadata can be sent without one. Unset reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"utcLastUpdateTimestamp")]
    public long UtcLastUpdateTimestamp
    {
      get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault();
      set => __pbn__UtcLastUpdateTimestamp = value;
    }
    public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
    public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = default(long?);
    
    /// <summary>
    /// used to hold the last remote edited time
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name = @"customData")]
    [global::System.ComponentModel.DefaultValue("")]
    public string CustomData
    {
      get => __pbn__CustomData ?? "";
      set => __pbn__CustomData = value;
    }
    /// <summary>
    /// True once CustomData has been assigned, even an empty string. Only ResetCustomData or
    /// assigning null clears it.
    /// </summary>
    public bool ShouldSerializeCustomData() => __pbn__CustomData != null;
    public void ResetCustomData() => __pbn__CustomData = null;
    
    void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
    {
      // The optional timestamp goes through TimestampProperty together with its presence flag.
      builder
        .Property(this.CustomData, this.ShouldSerializeCustomData(), "CustomData")
        .Property(this.Shared, "Shared")
        .TimestampProperty(this.UtcLastUpdateTimestamp, this.ShouldSerializeUtcLastUpdateTimestamp(), "UtcLastUpdateTimestamp")
        .Property(this.Uuid, "Uuid")
        .Property(this.Workspace, "Workspace");
    }
  }
  
  /// <summary>
  /// A full chart: required metadata and chart data, plus an optional shared-chart description and
  /// two optional counters.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  [global::System.Diagnostics.DebuggerDisplay("ChartData:{ChartData};CurrentViewersCount:{CurrentViewersCount};Metadata:{Metadata};SharedChart:{SharedChart};ViewsCount:{ViewsCount}")]
  public class ProtoSLChart : global::ProtoBuf.IExtensible, global::Core.Protobuf.Common.ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    private int? __pbn__CurrentViewersCount;
    private int? __pbn__ViewsCount;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    
    /// <summary>
    /// Required nested ProtoSLChartMetadata, written on every serialization as a sub-message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"metadata", IsRequired = true)]
    public ProtoSLChartMetadata Metadata { get; set; }
    
    /// <summary>
    /// json data
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"chartData", IsRequired = true)]
    public string ChartData { get; set; }
    
    /// <summary>
    /// Optional nested message with no separate presence field. A null reference simply means it is
    /// not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name = @"sharedChart")]
    public ProtoSLSharedChart SharedChart { get; set; }
    
    [global::ProtoBuf.ProtoMember(4, Name = @"currentViewersCount")]
    public int CurrentViewersCount
    {
      // Unset reads as 0. ShouldSerializeCurrentViewersCount reports whether a value was assigned
      // or received.
      get => __pbn__CurrentViewersCount.GetValueOrDefault();
      set => __pbn__CurrentViewersCount = value;
    }
    public bool ShouldSerializeCurrentViewersCount() => __pbn__CurrentViewersCount != null;
    public void ResetCurrentViewersCount() => __pbn__CurrentViewersCount = default(int?);
    
    [global::ProtoBuf.ProtoMember(5, Name = @"viewsCount")]
    public int ViewsCount
    {
      // Backed separately from CurrentViewersCount, so each counter's presence is tracked on its
      // own.
      get => __pbn__ViewsCount.GetValueOrDefault();
      set => __pbn__ViewsCount = value;
    }
    public bool ShouldSerializeViewsCount() => __pbn__ViewsCount != null;
    public void ResetViewsCount() => __pbn__ViewsCount = default(int?);
    
    void global::Core.Protobuf.Common.ILoggableProtoObject.Log(global::Core.Protobuf.Common.IProtoLogBuilder builder)
    {
      // Metadata and SharedChart go to Property as nested objects. The two counters carry presence
      // flags, so the builder receives whether each count was set.
      builder
        .Property(this.ChartData, "ChartData")
        .Property(this.CurrentViewersCount, this.ShouldSerializeCurrentViewersCount(), "CurrentViewersCount")
        .Property(this.Metadata, "Metadata")
        .Property(this.SharedChart, "SharedChart")
        .Property(this.ViewsCount, this.ShouldSerializeViewsCount(), "ViewsCount");
    }
  }
}
