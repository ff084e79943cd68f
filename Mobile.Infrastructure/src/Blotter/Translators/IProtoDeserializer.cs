/*
 * Deserializes bytes into an object of a target type given at runtime.
 */
using System;

namespace Mobile.Infrastructure.Blotter.Translators
{
	public interface IProtoDeserializer
	{
		object Deserialize(byte[] bytes, Type targetType);
	}
}
