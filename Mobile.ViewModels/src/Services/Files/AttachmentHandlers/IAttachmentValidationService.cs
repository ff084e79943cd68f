/*
 * Checks an IFile asynchronously and answers with a bool verdict.
 */
using Mobile.Domain.Services.Files;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Files.AttachmentHandlers
{
	public interface IAttachmentValidationService
	{
		Task<bool> Validate(IFile file);
	}
}
