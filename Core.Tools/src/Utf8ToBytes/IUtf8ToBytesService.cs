/*
 * Declares converting a string to its UTF-8 bytes.
 */
namespace Core.Tools.Utf8ToBytes
{
    public interface IUtf8ToBytesService
    {
        byte[] GetBytes(string input);
    }
}
