/*
 * Lets the user pick a file, returned asynchronously as an IFile, with no cancellation token.
 */
using System.Threading.Tasks;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files
{
	public interface IPickFileService
	{
		Task<IFile> PickFileAsync();
	}
}
