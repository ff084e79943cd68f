using System;

namespace Core.Tools.Application.Exceptions
{
    public interface IHashCodeCalculator
    {
        /// <summary>
        /// The same fault gives the same code, so reports of it can be grouped.
        /// </summary>
        string CalculateHashCode(Exception exception);
    }
}
