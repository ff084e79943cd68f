/*
 * Defines protobuf-net message contracts, as request/response pairs, for a CRUD operation on a
 * shared chart's chart objects and for fetching those objects. Each class keeps field 1 as its
 * payload type, backed by a nullable field. While that field is unset, the getter returns the
 * class's own enum value and protobuf-net does not write it. Fields that this code does not
 * declare are kept in per-instance extension data through Extensible. The loggable classes pass
 * their business fields to an IProtoLogBuilder, and IHasPayloadType exposes the payload type as a
 * uint.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
	/// <summary>
	/// Request that carries one CRUD operation, the id of the shared chart it targets, and the
	/// chart objects it applies to.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileMustMatchTypeName", Justification = "Reviewed.")]
	[DebuggerDisplay("ChartObject:{ChartObject};Operation:{Operation};PayloadType:{PayloadType};SharedChartId:{SharedChartId}")]
	[ProtoContract()]
	public class ProtoSLCrudChartObjectReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		/// <summary>
		/// Holds wire fields not declared on this class after deserialization, so they are written
		/// back when the message is serialized again; GetExtensionObject creates it only when
		/// createIfMissing is true.
		/// </summary>
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);



		/// <summary>
		/// Null means field 1 was never assigned. The getter then reports
		/// PROTO_SL_CRUD_CHART_OBJECT_REQ, and ShouldSerializePayloadType returns false, so the
		/// field is omitted from the output.
		/// </summary>
		private ProtoSocialPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoSocialPayloadType.PROTO_SL_CRUD_CHART_OBJECT_REQ)]
		public ProtoSocialPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_CRUD_CHART_OBJECT_REQ;
			set => __pbn__PayloadType = value;
		}
		/// <summary>
		/// protobuf-net finds this method by naming convention. Assigning any value, even the
		/// default one, makes it true, and ResetPayloadType sets it back to false.
		/// </summary>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// IsRequired makes the field written even when it still holds its starting value. A new
		/// instance starts at CREATE before any assignment.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"operation")]
		public ProtoSLCrudOperation Operation { get; set; } = ProtoSLCrudOperation.CREATE;

		[ProtoMember(3, IsRequired = true, Name = @"sharedChartId")]
		public long SharedChartId { get; set; }

		/// <summary>
		/// Get-only and created with the instance, so it is never null. Decoded items are added to
		/// this list, and callers fill it with Add instead of replacing it. An empty list writes no
		/// field 4.
		/// </summary>
		[ProtoMember(4, Name = @"chartObject")]
		public List<ProtoSLChartObject> ChartObject { get; } = new List<ProtoSLChartObject>();

		/// <summary>
		/// Logs the object list, the operation and the chart id; PayloadType is not passed to the
		/// builder.
		/// </summary>
		void ILoggableProtoObject.Log(IProtoLogBuilder builder)
		{
			builder
				.ListProperty<ProtoSLChartObject>(ChartObject, "ChartObject")
				.Property(Operation, nameof(Operation))
				.Property(SharedChartId, nameof(SharedChartId));
		}
		/// <summary>
		/// Casts the enum to uint for code that reads the payload type through IHasPayloadType.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Response that carries only the payload type. With no other field, it does not implement
	/// ILoggableProtoObject.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileMustMatchTypeName", Justification = "Reviewed.")]
	[ProtoContract()]
	public class ProtoSLCrudChartObjectRes : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);



		private ProtoSocialPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoSocialPayloadType.PROTO_SL_CRUD_CHART_OBJECT_RES)]
		public ProtoSocialPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_CRUD_CHART_OBJECT_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Request that names a shared chart by its required id and carries an optional chart object
	/// Type.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileMustMatchTypeName", Justification = "Reviewed.")]
	[DebuggerDisplay("PayloadType:{PayloadType};SharedChartId:{SharedChartId};Type:{Type}")]
	[ProtoContract()]
	public class ProtoSLGetChartObjectsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoSocialPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoSocialPayloadType.PROTO_SL_GET_CHART_OBJECTS_REQ)]
		public ProtoSocialPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_GET_CHART_OBJECTS_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		[ProtoMember(2, IsRequired = true, Name = @"sharedChartId")]
		public long SharedChartId { get; set; }

		/// <summary>
		/// A new instance reads Type as CHART_OBJECT with ShouldSerializeType false, so field 3 is
		/// skipped. Assigning CHART_OBJECT explicitly makes it true and the field is written.
		/// ResetType makes it unwritten again.
		/// </summary>
		private ProtoSLChartObjectType? __pbn__Type;

		[ProtoMember(3, Name = @"type")]
		[DefaultValue(ProtoSLChartObjectType.CHART_OBJECT)]
		public ProtoSLChartObjectType Type
		{
			get => __pbn__Type ?? ProtoSLChartObjectType.CHART_OBJECT;
			set => __pbn__Type = value;
		}
		public bool ShouldSerializeType() => __pbn__Type != null;
		public void ResetType() => __pbn__Type = null;

		/// <summary>
		/// Type is passed together with ShouldSerializeType, so the builder receives both the value
		/// and whether it was actually assigned.
		/// </summary>
		void ILoggableProtoObject.Log(IProtoLogBuilder builder)
		{
			builder
				.Property(SharedChartId, nameof(SharedChartId))
				.Property(Type, ShouldSerializeType(), nameof(Type));
		}
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Response that lists chart objects. Field 2 is written once per element, and an empty list
	/// writes nothing.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileMustMatchTypeName", Justification = "Reviewed.")]
	[DebuggerDisplay("ChartObject:{ChartObject};PayloadType:{PayloadType}")]
	[ProtoContract()]
	public class ProtoSLGetChartObjectsRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);



		private ProtoSocialPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoSocialPayloadType.PROTO_SL_GET_CHART_OBJECTS_RES)]
		public ProtoSocialPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_GET_CHART_OBJECTS_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		[ProtoMember(2, Name = @"chartObject")]
		public List<ProtoSLChartObject> ChartObject { get; } = new List<ProtoSLChartObject>();

		void ILoggableProtoObject.Log(IProtoLogBuilder builder)
		{
			builder
				.ListProperty<ProtoSLChartObject>(ChartObject, "ChartObject");
		}
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}
}
