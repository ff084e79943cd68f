/*
 * Declares computing a hash code for an Exception, returned as a string.
 */
using System;

namespace Core.Tools.Implementation.Application.Exceptions
{
    public interface INumericHashService
    {
        string CalculateHashCode(Exception exception);
    }
}
