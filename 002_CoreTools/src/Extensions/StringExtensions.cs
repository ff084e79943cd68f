using System.IO;

namespace Core.Tools.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// "/a/b/Foo.Bar.cs" gives "Foo.Bar".
        /// </summary>
        public static string GetFileNameWithoutExtension(this string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }
    }
}
