/*
 * Declares no members of its own; its only operation is Dispose from IDisposable.
 */
using System;

namespace Mobile.AlgoModel.Indicators
{
    public interface ISynchronizeIndicatorParameterValuesUIThreadService : IDisposable
    {
    }
}
