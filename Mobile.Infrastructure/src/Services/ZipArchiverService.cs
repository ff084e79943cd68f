/*
 * Creates in-memory zip archives holding one binary or text file, and inflates zlib-wrapped
 * deflate data. Each create method adds one entry, then closes the archive and returns its buffer
 * before the archive is disposed.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using static Core.Tools.Extensions.EnumerableExtensions;
using Mobile.Infrastructure.Api.Services;

namespace Mobile.Infrastructure.Services
{
	public class ZipArchiverService : IZipArchiverService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ZipArchiverService));

		public ArraySegment<byte> CreateZipFileContainsBinaryFile(string fileName, byte[] data)
		{
			using (var archive = new InMemoryZipArchive())
			{
				archive.AddFile(fileName, data);
				var buffer = archive.CloseAndGetBuffer();
				return buffer;
			}
		}

		public ArraySegment<byte> CreateZipFileContainsTextFile(string fileName, string text, Encoding encoding)
		{
			using (var archive = new InMemoryZipArchive())
			{
				// A null encoding falls back to UTF-8.
				archive.AddStringData(fileName, text, encoding ?? Encoding.UTF8);
				var buffer = archive.CloseAndGetBuffer();
				return buffer;
			}
		}

		public byte[] UnzipBytesViaInflater(byte[] zippedBytes)
		{
			using (var outputStream = new MemoryStream())
			using (var inputStream = new MemoryStream(zippedBytes))
			{
				// Reading the two zlib header bytes also moves the stream past them, so
				// DeflateStream gets the raw deflate data that follows.
				var firstZlibHeaderByte = inputStream.ReadByte();
				var secondZlibHeaderByte = inputStream.ReadByte();
				// @formatter:off
				if (firstZlibHeaderByte != 0x78 || !secondZlibHeaderByte.In(0xda, 0x01, 0x9c))
				{
					// A header mismatch is only logged; decompression still runs.
					_logger.DevError("CTXM-9553 Incorrect ZLIB header. Please check GUI settings archive type");
				}
				// @formatter:on
				using (var deflateStream =
					new DeflateStream(inputStream, CompressionMode.Decompress, leaveOpen: true))
				{
					// The inflate stream was opened with leaveOpen, so inputStream is disposed by
					// its own using block.
					deflateStream.CopyTo(outputStream);
					outputStream.Seek(0, SeekOrigin.Begin);
					return outputStream.ToArray();
				}
			}
		}

		public IInMemoryZipArchive CreateInMemoryZipArchive()
		{
			return new InMemoryZipArchive();
		}
	}
}
