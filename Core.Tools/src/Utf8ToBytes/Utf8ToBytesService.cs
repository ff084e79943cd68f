/*
 * Turns a string into its UTF-8 bytes through Encoding.UTF8, which throws on a null input; one
 * shared instance is exported.
 */
using System.Text;
using Core.Container.Attributes;

namespace Core.Tools.Utf8ToBytes
{
    [Export(InstanceKind.Singleton, typeof(IUtf8ToBytesService))]
    public class Utf8ToBytesService : IUtf8ToBytesService
    {
        public byte[] GetBytes(string input)
        {
            return Encoding.UTF8.GetBytes(input);
        }
    }
}
