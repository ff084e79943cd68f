/*
 * Token login request: a required login plus optional token, broker name, plant id, environment
 * and application type strings. Each optional string is written only when non-null. Logging lists
 * the fields alphabetically and hands Token to SecureProperty instead of Property.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using ProtoBuf;
using Core.Protobuf.Common;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    [DebuggerDisplay("ApplicationType:{ApplicationType};BrokerName:{BrokerName};Environment:{Environment};Login:{Login};PlantId:{PlantId};Token:{Token}")]
    public partial class ProtoTraderAuthTokenReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Unset reads as the token request code and is not written.
        /// </summary>
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_AUTH_TOKEN_REQ)]
        public ProtoCSPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_AUTH_TOKEN_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so it is written even when 0.
        /// </summary>
        [ProtoMember(2, Name = @"login", IsRequired = true)]
        public long Login { get; set; }

        /// <summary>
        /// Optional, and null is not written. Unlike the other fields it is logged through
        /// SecureProperty, so any new logging of it should go through that call and not through
        /// plain Property.
        /// </summary>
        [ProtoMember(3, Name = @"token")]
        public string Token { get; set; }
        public bool ShouldSerializeToken() => Token != null;
        public void ResetToken() => Token = null;

        /// <summary>
        /// This and the following optional strings share one rule: null means absent and is not
        /// written, an empty string is non-null and is sent, and the matching Reset method sets it
        /// back to null.
        /// </summary>
        [ProtoMember(4, Name = @"brokerName")]
        public string BrokerName { get; set; }
        public bool ShouldSerializeBrokerName() => BrokerName != null;
        public void ResetBrokerName() => BrokerName = null;

        [ProtoMember(5, Name = @"plantId")]
        public string PlantId { get; set; }
        public bool ShouldSerializePlantId() => PlantId != null;
        public void ResetPlantId() => PlantId = null;

        [ProtoMember(6, Name = @"environment")]
        public string Environment { get; set; }
        public bool ShouldSerializeEnvironment() => Environment != null;
        public void ResetEnvironment() => Environment = null;

        [ProtoMember(7, Name = @"applicationType")]
        public string ApplicationType { get; set; }
        public bool ShouldSerializeApplicationType() => ApplicationType != null;
        public void ResetApplicationType() => ApplicationType = null;

        /// <summary>
        /// The order here is alphabetical by name, not by field number.
        /// </summary>
        void ILoggableProtoObject.Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ApplicationType, nameof(ApplicationType))
                .Property(BrokerName, nameof(BrokerName))
                .Property(Environment, nameof(Environment))
                .Property(Login, nameof(Login))
                .Property(PlantId, nameof(PlantId))
                .SecureProperty(Token, nameof(Token));
        }
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
