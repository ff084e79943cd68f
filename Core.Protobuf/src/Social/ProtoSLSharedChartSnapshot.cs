/*
 * Defines protobuf-net contracts for whole-chart changes: an event announcing a chart update, an
 * update request with its response, and a delete request. The event and the update request share
 * one shape: required metadata, a list of string deltas and an optional shared chart. The event
 * also carries the CRUD operation. The update response returns a required last-update timestamp
 * and a RejectedDelta list. Every class defaults field 1 to its own payload type until it is set,
 * and keeps unrecognised fields in extension data so they survive a decode and re-encode.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
	/// <summary>
	/// Event that pairs chart metadata with the operation applied and its string deltas, with the
	/// full SharedChart as an optional field 5.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileMustMatchTypeName", Justification = "Reviewed.")]
	[DebuggerDisplay("Delta:{Delta};Metadata:{Metadata};Operation:{Operation};PayloadType:{PayloadType};SharedChart:{SharedChart}")]
	[ProtoContract()]
	public class ProtoSLChartUpdatedEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Null keeps field 1 unwritten while the getter still returns
		/// PROTO_SL_CHART_UPDATED_EVENT. Any assignment, including that same value, makes
		/// ShouldSerializePayloadType true.
		/// </summary>
		private ProtoSocialPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoSocialPayloadType.PROTO_SL_CHART_UPDATED_EVENT)]
		public ProtoSocialPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_CHART_UPDATED_EVENT;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Required reference field with no initializer, so a new instance holds null here until a
		/// caller assigns it.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"metadata")]
		public ProtoSLChartMetadata Metadata { get; set; }

		/// <summary>
		/// Starts at CREATE on a new instance and, being required, is written even when left
		/// unchanged.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"operation")]
		public ProtoSLCrudOperation Operation { get; set; } = ProtoSLCrudOperation.CREATE;

		/// <summary>
		/// Repeated string field: each entry is written as its own field 4 record, in list order.
		/// The get-only list is never null.
		/// </summary>
		[ProtoMember(4, Name = @"delta")]
		public List<string> Delta { get; } = new List<string>();

		/// <summary>
		/// Optional message field; while it is null, protobuf-net writes no field 5.
		/// </summary>
		[ProtoMember(5, Name = @"sharedChart")]
		public ProtoSLSharedChart SharedChart { get; set; }

		/// <summary>
		/// Logs the deltas, metadata, operation and shared chart; PayloadType is not logged.
		/// </summary>
		void ILoggableProtoObject.Log(IProtoLogBuilder builder)
		{
			builder
				.ListProperty<string>(Delta, "Delta")
				.Property(Metadata, nameof(Metadata))
				.Property(Operation, nameof(Operation))
				.Property(SharedChart, nameof(SharedChart));
		}
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Has the same metadata, delta and shared-chart fields as ProtoSLChartUpdatedEvent but no
	/// operation. The field numbers therefore shift down by one: delta is field 3 here and
	/// sharedChart is field 4.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileMustMatchTypeName", Justification = "Reviewed.")]
	[DebuggerDisplay("Delta:{Delta};Metadata:{Metadata};PayloadType:{PayloadType};SharedChart:{SharedChart}")]
	[ProtoContract()]
	public class ProtoSLUpdateChartReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoSocialPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoSocialPayloadType.PROTO_SL_UPDATE_CHART_REQ)]
		public ProtoSocialPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_UPDATE_CHART_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		[ProtoMember(2, IsRequired = true, Name = @"metadata")]
		public ProtoSLChartMetadata Metadata { get; set; }

		[ProtoMember(3, Name = @"delta")]
		public List<string> Delta { get; } = new List<string>();

		[ProtoMember(4, Name = @"sharedChart")]
		public ProtoSLSharedChart SharedChart { get; set; }

		void ILoggableProtoObject.Log(IProtoLogBuilder builder)
		{
			builder
				.ListProperty<string>(Delta, "Delta")
				.Property(Metadata, nameof(Metadata))
				.Property(SharedChart, nameof(SharedChart));
		}
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Response that gives a required UTC last-update timestamp and a list of rejected deltas; an
	/// empty RejectedDelta writes no field 3.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileMustMatchTypeName", Justification = "Reviewed.")]
	[DebuggerDisplay("PayloadType:{PayloadType};RejectedDelta:{RejectedDelta};UtcLastUpdateTimestamp:{UtcLastUpdateTimestamp}")]
	[ProtoContract()]
	public class ProtoSLUpdateChartRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);



		private ProtoSocialPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoSocialPayloadType.PROTO_SL_UPDATE_CHART_RES)]
		public ProtoSocialPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_UPDATE_CHART_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Plain long marked IsRequired, so it is written even when it is 0.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"utcLastUpdateTimestamp")]
		public long UtcLastUpdateTimestamp { get; set; }

		[ProtoMember(3, Name = @"rejectedDelta")]
		public List<string> RejectedDelta { get; } = new List<string>();

		/// <summary>
		/// The timestamp goes through TimestampProperty instead of Property, while the rejected
		/// deltas are logged as a list.
		/// </summary>
		void ILoggableProtoObject.Log(IProtoLogBuilder builder)
		{
			builder
				.ListProperty<string>(RejectedDelta, "RejectedDelta")
				.TimestampProperty(UtcLastUpdateTimestamp, "UtcLastUpdateTimestamp");
		}
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Delete request that names a required workspace and a list of uuids. The list may be empty,
	/// in which case field 3 is absent.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileMustMatchTypeName", Justification = "Reviewed.")]
	[DebuggerDisplay("PayloadType:{PayloadType};Uuid:{Uuid};Workspace:{Workspace}")]
	[ProtoContract()]
	public class ProtoSLDeleteChartReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoSocialPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoSocialPayloadType.PROTO_SL_DELETE_CHART_REQ)]
		public ProtoSocialPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_DELETE_CHART_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Required string with no initializer: a new instance holds null here until it is
		/// assigned.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"workspace")]
		public string Workspace { get; set; }

		[ProtoMember(3, Name = @"uuid")]
		public List<string> Uuid { get; } = new List<string>();

		void ILoggableProtoObject.Log(IProtoLogBuilder builder)
		{
			builder
				.ListProperty<string>(Uuid, "Uuid")
				.Property(Workspace, nameof(Workspace));
		}
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}
}
