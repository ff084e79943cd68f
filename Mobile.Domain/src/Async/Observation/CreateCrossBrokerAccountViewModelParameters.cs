/*
 * An empty class with no members or constructor parameters.
 */
using System;

namespace Mobile.Domain.Async.Observation
{
    public class CreateCrossBrokerAccountViewModelParameters
    {
    }
}
