/*
 * Contract for reading stack-trace text: it lists the method signatures found in a trace, cuts the
 * trace down to a given number of lines as a message, and parses one line into a signature.
 */
using System.Collections.Generic;

namespace Core.Tools.Application.Exceptions
{
    public interface IStackTraceParser
    {
        IEnumerable<IMethodSignature> GetMethodsFrom(string stackTrace, bool replaceEncryptedNames);
        string GetCleanExceptionMessage(string stackTrace, int linesToTake);
        IMethodSignature ExtractMethodSignature(string s, bool replaceEncryptedNames);
    }
}
