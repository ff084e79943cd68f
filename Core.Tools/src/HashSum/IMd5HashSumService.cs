/*
 * Declares an MD5 hash of a byte array, returned as a string.
 */
namespace Core.Tools.HashSum
{
    public interface IMd5HashSumService
    {
        string ComputeHash(byte[] input);
    }
}
