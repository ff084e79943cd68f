/*
 * Supplies the tutorial position on demand, with ready status and a parameterless Updated event.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Tutorial
{
    public interface IPositionForTutorialProvider : IReadyStatusProvider
    {
        event Action Updated;

        IPosition Get();
    }
}
