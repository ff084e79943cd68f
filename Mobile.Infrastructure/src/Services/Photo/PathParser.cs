/*
 * Returns the text after the last '/' in a path, so "a/b/c.jpg" gives "c.jpg".
 */
using System.Linq;

namespace Mobile.Infrastructure.Services.Photo
{
    public class PathParser
    {
        public static string GetFileName(string pathString)
        {
            return pathString.Split(System.Convert.ToChar("/")).Last();
        }
    }
}
