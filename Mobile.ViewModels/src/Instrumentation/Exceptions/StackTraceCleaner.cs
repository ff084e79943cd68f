using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Mobile.ViewModels.Instrumentation.Exceptions
{
    /// <summary>
    /// Keeps the first frames of a stack trace without what differs between builds and runs of the same
    /// fault: file names, line numbers, IL offsets and generated hashes.
    /// </summary>
    public class StackTraceCleaner : IStackTraceCleaner
    {
        public const int MaxFrames = 10;

        private static readonly Regex FileAndLine = new Regex(@"\s+in\s+.*$", RegexOptions.Compiled);
        private static readonly Regex Offsets = new Regex(@"\s*\[0x[0-9a-fA-F]+\]|<[0-9a-fA-F]{16,}>", RegexOptions.Compiled);

        public string ClearAndCut(string exceptionStackTrace)
        {
            if (string.IsNullOrEmpty(exceptionStackTrace))
            {
                return string.Empty;
            }

            var frames = exceptionStackTrace
                .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Trim())
                .Where(line => line.StartsWith("at ", StringComparison.Ordinal))
                .Select(line => Offsets.Replace(FileAndLine.Replace(line, string.Empty), string.Empty))
                .Take(MaxFrames);
            return string.Join("\n", frames);
        }
    }
}
