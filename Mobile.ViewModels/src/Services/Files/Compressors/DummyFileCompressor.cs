/*
 * Compressor that returns the given file unchanged, null included, as an already completed task.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files.Compressors
{
	[Export(typeof(IDummyFileCompressor))]
	public class DummyFileCompressor : IDummyFileCompressor
	{
		public Task<IFile> CompressAsync(IFile file) => Task.FromResult(file);
	}
}
