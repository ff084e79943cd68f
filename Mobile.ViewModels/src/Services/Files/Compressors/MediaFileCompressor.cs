/*
 * Recompresses an attachment's data through the image-compression service at a fixed quality and
 * ratio, keeping the original name. It flags the shared compressing-status provider while the work
 * runs. A null result from the service keeps the original file, and a null input returns null
 * without touching the status.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files.Compressors
{
	[Export(typeof(IMediaFileCompressor), InstanceKind.UniquePerChain)]
	public class MediaFileCompressor : IMediaFileCompressor
	{
		private const float CompressionRatio = 0.5f;
		private const int CompressionQuality = 92;

		private readonly ICompressImageService _compressImageService;
		private readonly ICompressingStatusProvider _compressingStatusProvider;

		public MediaFileCompressor(ICompressingStatusProvider compressingStatusProvider,
		                           ICompressImageService compressImageService)
		{
			_compressingStatusProvider = compressingStatusProvider;
			_compressImageService = compressImageService;
		}

		public async Task<IFile> CompressAsync(IFile file)
		{
			if (file == null) return null;

			_compressingStatusProvider.IsProcessing = true;
			try
			{
				var compressResult = await _compressImageService.CompressAsync(file.Data, new CompressImageOptions(CompressionQuality, CompressionRatio));

				IFile compressedFile = compressResult != null
					? new Domain.Services.Files.File(file.Name, compressResult)
					: file;

				return compressedFile;
			}
			finally
			{
				// Reset in finally, so an exception from the compression service does not leave
				// the status set to processing.
				_compressingStatusProvider.IsProcessing = false;
			}
		}
	}
}
