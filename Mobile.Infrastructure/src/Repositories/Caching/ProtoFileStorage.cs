using System;
using System.IO;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Infrastructure.Server.Repositories.Caching;
using ProtoBuf;

namespace Mobile.Infrastructure.Repositories.Caching
{
	public interface IProtoFileStorage<T>
	{
		/// <summary>
		/// A missing or unreadable file gives no items and null protection data.
		/// </summary>
		CacheReadResult<T> Load(string filePath);
		void Save(string filePath, T[] items, string protectionData);
	}

	/// <summary>
	/// One protobuf file holds the items with the protection data they were saved with. Access to
	/// the files of one item type is serialized.
	/// </summary>
	public class ProtoFileStorage<T> : IProtoFileStorage<T>
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ProtoFileStorage");
		private static readonly object _sync = new object();

		public CacheReadResult<T> Load(string filePath)
		{
			lock (_sync)
			{
				if (!File.Exists(filePath))
				{
					return new CacheReadResult<T>(Array.Empty<T>(), null);
				}

				try
				{
					using (var stream = File.OpenRead(filePath))
					{
						var content = Serializer.Deserialize<Content>(stream);
						return new CacheReadResult<T>(content.Items ?? Array.Empty<T>(), content.ProtectionData);
					}
				}
				catch (Exception exception) when (exception is IOException || exception is ProtoException || exception is UnauthorizedAccessException)
				{
					_logger.Warn(exception, $"Can not read cache file {filePath}");
					return new CacheReadResult<T>(Array.Empty<T>(), null);
				}
			}
		}

		public void Save(string filePath, T[] items, string protectionData)
		{
			lock (_sync)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(filePath));
				// Written beside the old file first, so a broken write never replaces good data.
				var temporaryPath = filePath + ".tmp";
				using (var stream = File.Create(temporaryPath))
				{
					Serializer.Serialize(stream, new Content {Items = items, ProtectionData = protectionData});
				}

				File.Move(temporaryPath, filePath, true);
			}
		}

		[ProtoContract]
		private class Content
		{
			[ProtoMember(1)]
			public string ProtectionData { get; set; }

			[ProtoMember(2)]
			public T[] Items { get; set; }
		}
	}
}
