/*
 * Requests an algorithm id for a file asynchronously and returns it as a nullable long. It also
 * exposes the same algo-file check as IAlgoFileReader.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Services.Files;
using Mobile.Infrastructure.Automate.AlgoFileProcessing;

namespace Mobile.Infrastructure.Automate
{
	public interface IAlgoFileService
	{
		Task<long?> RequestAlgorithmId(IFile file, IPublicCancellationToken cancellationToken);

		/// <inheritdoc cref="IAlgoFileReader.CheckIfAlgoFile"/>
		bool CheckIfAlgoFile(IFile algoFile);
	}
}
