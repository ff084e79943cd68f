/*
 * Resolves payload type numbers to message types by asking each module in the given order and
 * taking the first non-null answer.
 */
using System;
using Core.Protobuf.Common;

namespace Mobile.Connection
{
	//for handling protostuff messages<->int mapping hell
	public class ProtobufTypesMapping
	{
		private readonly IProtobufTypesMapModule[] _modules;

		public ProtobufTypesMapping(params IProtobufTypesMapModule[] modules)
		{
			_modules = modules;
		}

		/// <summary>
		/// Throws InvalidOperationException that names the number when no module knows it; call
		/// ContainsPayloadType to test first.
		/// </summary>
		public Type this[uint payloadType]
		{
			get 
			{ 
				var type = TryGetType(payloadType);
				if (type != null) return type;
				throw new InvalidOperationException(string.Format("Protobuf message type not found for: {0}", payloadType));
			}
		}

		/// <summary>
		/// Linear scan that returns null when there are no modules or none of them match.
		/// </summary>
		private Type TryGetType(uint payloadType)
		{
			foreach (var module in _modules)
			{
				var type = module.TryGetProtoTypeFor(payloadType);

				if (type != null) return type;
			}

			return null;
		}

		public bool ContainsPayloadType(uint payloadType)
		{
			return TryGetType(payloadType) != null;
		}
	}
}
