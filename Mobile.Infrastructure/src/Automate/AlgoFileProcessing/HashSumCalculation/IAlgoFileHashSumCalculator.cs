/*
 * Calculates a hash sum over file bytes in try-pattern style, and also reports which key kind
 * applied.
 */
namespace Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation
{
	public interface IAlgoFileHashSumCalculator
	{
		bool TryCalculateHashSum(byte[] contentData, out string hashSum, out EncryptedWith encryptedWith);
	}
}
