/*
 * Returns the stream's underlying array instead of a copy; it may be longer than the written data.
 */
using System.IO;
using Core.Container.Attributes;

namespace Mobile.Connection
{
	[Export(InstanceKind = InstanceKind.NewInstance, As = new[] { typeof(IMemoryStreamService) })]
	public sealed class MemoryStreamService : IMemoryStreamService
	{
		public byte[] GetBuffer(MemoryStream memoryStream) => memoryStream.GetBuffer();
	}
}
