/*
 * Defines protobuf-net contracts for two request/response pairs: a query for invited traders that
 * returns a count, and a v1 algorithm access update that returns an access id. The optional
 * scalars here follow the payload-type pattern: a nullable backing field, a getter that falls back
 * to a default, and ShouldSerialize/Reset methods that decide whether protobuf-net writes the
 * field. The access update request instead marks all four of its business fields IsRequired, so
 * each is written even at its starting value. Each class exposes its payload type through
 * IHasPayloadType and keeps unknown fields in extension data.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Social
{
	/// <summary>
	/// Request whose only field besides the payload type is an optional PlantId.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileMustMatchTypeName", Justification = "Reviewed.")]
	[DebuggerDisplay("PayloadType:{PayloadType};PlantId:{PlantId}")]
	[ProtoContract()]
	public class ProtoSLGetMyInvitedTradersReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);



		private ProtoSocialPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoSocialPayloadType.PROTO_SL_GET_MY_INVITED_TRADERS_REQ)]
		public ProtoSocialPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_GET_MY_INVITED_TRADERS_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Null means unset: PlantId then reads as an empty string and field 2 is skipped.
		/// Assigning null through the setter has the same effect as ResetPlantId.
		/// </summary>
		private string __pbn__PlantId;

		[ProtoMember(2, Name = @"plantId")]
		[DefaultValue("")]
		public string PlantId
		{
			get => __pbn__PlantId ?? "";
			set => __pbn__PlantId = value;
		}
		public bool ShouldSerializePlantId() => __pbn__PlantId != null;
		public void ResetPlantId() => __pbn__PlantId = null;

		/// <summary>
		/// PlantId is passed with ShouldSerializePlantId, so the builder receives whether it was
		/// assigned along with its value.
		/// </summary>
		void ILoggableProtoObject.Log(IProtoLogBuilder builder)
		{
			builder
			   .Property(PlantId, ShouldSerializePlantId(), nameof(PlantId));
		}
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Response that carries one optional count field besides the payload type.
	/// </summary>
	[DebuggerDisplay("PayloadType:{PayloadType};TotalActiveInvitedTradersCount:{TotalActiveInvitedTradersCount}")]
	[ProtoContract()]
	public class ProtoSLGetMyInvitedTradersRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);



		private ProtoSocialPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoSocialPayloadType.PROTO_SL_GET_MY_INVITED_TRADERS_RES)]
		public ProtoSocialPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_GET_MY_INVITED_TRADERS_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Nullable backing field with no DefaultValue attribute. While it is unset, the getter
		/// returns 0 and field 2 is skipped. Assigning 0 makes ShouldSerialize true and writes an
		/// explicit 0, which a decoded instance then reports as set.
		/// </summary>
		private long? __pbn__TotalActiveInvitedTradersCount;

		[ProtoMember(2, Name = @"totalActiveInvitedTradersCount")]
		public long TotalActiveInvitedTradersCount
		{
			get => __pbn__TotalActiveInvitedTradersCount ?? default(long);
			set => __pbn__TotalActiveInvitedTradersCount = value;
		}
		public bool ShouldSerializeTotalActiveInvitedTradersCount() => __pbn__TotalActiveInvitedTradersCount != null;
		public void ResetTotalActiveInvitedTradersCount() => __pbn__TotalActiveInvitedTradersCount = null;

		void ILoggableProtoObject.Log(IProtoLogBuilder builder)
		{
			// The flag passed with the count tells the builder whether it was assigned, because
			// the getter alone returns 0 both when unset and when explicitly zero.
			builder.Property(TotalActiveInvitedTradersCount, ShouldSerializeTotalActiveInvitedTradersCount(), nameof(TotalActiveInvitedTradersCount));
		}
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Request that ties a user id, an algorithm id, an access type and an allowed internal
	/// algorithm version together; all four fields are required.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileMustMatchTypeName", Justification = "Reviewed.")]
	[DebuggerDisplay("AccessType:{AccessType};AlgorithmId:{AlgorithmId};AllowedInternalAlgoVersion:{AllowedInternalAlgoVersion};PayloadType:{PayloadType};UserId:{UserId}")]
	[ProtoContract()]
	public class ProtoSLv1AccessUpdateReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoSocialPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoSocialPayloadType.PROTO_SL_V1_ACCESS_UPDATE_REQ)]
		public ProtoSocialPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_V1_ACCESS_UPDATE_REQ;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		[ProtoMember(2, IsRequired = true, Name = @"userId")]
		public long UserId { get; set; }

		[ProtoMember(3, IsRequired = true, Name = @"algorithmId")]
		public long AlgorithmId { get; set; }

		/// <summary>
		/// A new instance starts at PAY_ONCE_WITH_SOURCE_CODE. Because the field is required, that
		/// value is written if the caller never changes it.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"accessType")]
		public ProtoSLAlgoAccessType AccessType { get; set; } = ProtoSLAlgoAccessType.PAY_ONCE_WITH_SOURCE_CODE;

		/// <summary>
		/// Required like UserId and AlgorithmId, so 0 is written if the caller leaves it unset.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = @"allowedInternalAlgoVersion")]
		public long AllowedInternalAlgoVersion { get; set; }

		/// <summary>
		/// Logs the four required fields in alphabetical order by name; PayloadType is omitted.
		/// </summary>
		void ILoggableProtoObject.Log(IProtoLogBuilder builder)
		{
			builder
				.Property(AccessType, nameof(AccessType))
				.Property(AlgorithmId, nameof(AlgorithmId))
				.Property(AllowedInternalAlgoVersion, nameof(AllowedInternalAlgoVersion))
				.Property(UserId, nameof(UserId));
		}
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Response whose only business field is the required AccessId, which is written even when it
	/// is 0.
	/// </summary>
	[SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileMustMatchTypeName", Justification = "Reviewed.")]
	[DebuggerDisplay("AccessId:{AccessId};PayloadType:{PayloadType}")]
	[ProtoContract()]
	public class ProtoSLv1AccessUpdateRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoSocialPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoSocialPayloadType.PROTO_SL_V1_ACCESS_UPDATE_RES)]
		public ProtoSocialPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoSocialPayloadType.PROTO_SL_V1_ACCESS_UPDATE_RES;
			set => __pbn__PayloadType = value;
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		[ProtoMember(2, IsRequired = true, Name = @"accessId")]
		public long AccessId { get; set; }



		void ILoggableProtoObject.Log(IProtoLogBuilder builder)
		{
			builder
				.Property(AccessId, nameof(AccessId));
		}
		/// <summary>
		/// Casts PayloadType to uint. It reads as PROTO_SL_V1_ACCESS_UPDATE_RES unless field 1 was
		/// set to another value.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}
}
