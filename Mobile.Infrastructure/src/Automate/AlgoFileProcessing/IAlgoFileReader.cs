/*
 * Checks whether a file is an algo file, and reads a file into an AlgoFile.
 */
using Mobile.Domain.Services.Files;

namespace Mobile.Infrastructure.Automate.AlgoFileProcessing
{
	public interface IAlgoFileReader
	{
		bool CheckIfAlgoFile(IFile algoFile);

		AlgoFile Read(IFile algoFile);
	}
}
