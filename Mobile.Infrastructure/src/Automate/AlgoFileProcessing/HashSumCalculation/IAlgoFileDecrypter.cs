/*
 * Decrypts algo file bytes with a raw key from the caller and returns the decrypted bytes.
 */
namespace Mobile.Infrastructure.Automate.AlgoFileProcessing.HashSumCalculation
{
	public interface IAlgoFileDecrypter
	{
		byte[] Decrypt(byte[] contentData, byte[] key);
	}
}
