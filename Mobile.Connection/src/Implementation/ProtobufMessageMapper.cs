using System;
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Connection.Implementation
{
	/// <summary>
	/// Single instance, so the mapping is built once for the application.
	/// </summary>
	[Export(InstanceKind = InstanceKind.SingleInstance, As = new[] { typeof(IProtoMessageMapper) })]
	public class ProtobufMessageMapper : IProtoMessageMapper
	{
		//Fields
		private readonly ProtobufTypesMapping _payloadTypeToType;

		//CTOR

		public ProtobufMessageMapper(IProtoMessageTypesProvider protoMessageTypesProvider)
		{
			_payloadTypeToType = protoMessageTypesProvider.GetMapping();
		}

		#region Public Methods

		public Type GetTypeByPayloadType(uint payloadType) => _payloadTypeToType[payloadType];

		// Throws InvalidCastException for messages without IHasPayloadType; check with
		// HasPayloadType first.
		public uint GetPayloadTypeForMessage(object message) => ((IHasPayloadType)message).PayloadType;

        /// <summary>
        /// Returns true if message contains hasPayloadType field
        /// </summary>
        /// <param name="message">Message to check</param>
        /// <returns>True if contain</returns>
        public bool HasPayloadType(object message) => message is IHasPayloadType;

        /// <summary>
        /// Returns true if message with payload type is among known types, registered in this message mapper
        /// </summary>
        /// <param name="payloadType">Message payload type to check</param>
        /// <returns>True if known type</returns>
        public bool Contains(uint payloadType) => _payloadTypeToType.ContainsPayloadType(payloadType);

		#endregion
	}
}
