using System;

namespace Core.Tools.Application.Instrumentation.Log
{
    /// <summary>
    /// Reports errors worth a look, with the context lines logged before them.
    /// </summary>
    public interface IErrorReporter
    {
        void Info(string message);
        void InfoException(Exception exception, string message);
        void Error(string message);
    }
}
