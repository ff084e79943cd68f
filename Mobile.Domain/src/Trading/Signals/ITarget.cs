/*
 * Signal target contract whose only member is an argument-less Updated event.
 */
using System;

namespace Mobile.Domain.Trading.Signals
{
    public interface ITarget
    {
        event Action Updated;
    }
}
