/*
 * Declares a read-only Delay, given as a TimeSpan.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using System;

namespace Mobile.Domain.Symbols.Quotes
{
    public interface IUnsubscriptionDelayService
    {
        TimeSpan Delay { get; }
    }
}
