/*
 * Key kind reported by the hash-sum calculation. FailedToDefine is zero, so it is the default
 * value of this enum.
 */
namespace Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation
{
	public enum EncryptedWith
	{
		FailedToDefine = 0,
		DefaultKey = 1,
		UserKey = 2
	}
}
