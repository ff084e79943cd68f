/*
 * Immutable holder that stores the name and parameter list it was built with.
 */
using System.Collections.Generic;

namespace Core.Tools.Application.Exceptions
{
    public class MethodSignature : IMethodSignature
    {
        public MethodSignature(string name, IReadOnlyList<string> parameters)
        {
            Name = name;
            // The list reference is kept as passed, so later changes to the underlying list show
            // through Parameters.
            Parameters = parameters;
        }

        public string Name { get; }

        public IReadOnlyList<string> Parameters { get; }
    }
}
