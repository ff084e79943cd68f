using System.IO;

namespace Core.Tools.Exceptions
{
    /// <summary>
    /// A write failed in a way that most likely means the disk is full.
    /// </summary>
    public class ProbablyDiskFullIOException : IOException
    {
        public ProbablyDiskFullIOException() : base("Probably the disk is full")
        {
        }
    }
}
