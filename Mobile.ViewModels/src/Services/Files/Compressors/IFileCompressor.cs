/*
 * Takes an IFile and asynchronously returns the compressed result as an IFile.
 */
using Mobile.Domain.Services.Files;
using Core.Tools.Tasks;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Files.Compressors
{
	public interface IFileCompressor
	{
		Task<IFile> CompressAsync(IFile file);
	}
}
