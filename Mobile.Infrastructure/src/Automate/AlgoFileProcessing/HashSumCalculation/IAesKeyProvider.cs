/*
 * Supplies an AES key string and reports readiness through the inherited status-provider contract.
 */
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation
{
	public interface IAesKeyProvider : IReadyStatusProvider
	{
		string Key { get; }
	}
}
