/*
 * Name and parameter list of a single method, as returned by the stack-trace parser.
 */
using System.Collections.Generic;

namespace Core.Tools.Application.Exceptions
{
    public interface IMethodSignature
    {
        string Name { get; }
        IReadOnlyList<string> Parameters { get; }
    }
}
