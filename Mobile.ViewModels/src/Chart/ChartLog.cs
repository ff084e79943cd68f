/*
 * Provides debug-only chart logging. Calls to both methods are removed at compile time when the
 * DEBUG symbol is not defined, and at run time output also requires IsEnabled and an attached
 * debugger.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Mobile.ViewModels.Chart
{
    public static class ChartLog
    {
        private static readonly bool IsEnabled = false;

        [Conditional("DEBUG")]
        public static void WriteLine(string message)
        {
            if (IsEnabled == false)
            {
                return;
            }

            if (Debugger.IsAttached == false)
            {
                return;
            }

            Debug.WriteLine(message);
        }

        [Conditional("DEBUG")]
        public static void WriteMethodName(
            [CallerFilePath] string callerFilePath = "",
            [CallerMemberName] string callerMemberName = "")
        {
            if (IsEnabled == false)
            {
                return;
            }

            if (Debugger.IsAttached == false)
            {
                return;
            }

            // Takes the last backslash-separated path segment and cuts it at the first dot; for
            // example, C:\src\Chart\ChartViewModel.cs becomes ChartViewModel.
            string className = callerFilePath.Split('\\')[^1].Split('.')[0];

            string methodName = callerMemberName;

            WriteLine($"{className}.{methodName}");
        }
    }
}
