/*
 * Declares a single parameterless Initialize call that implementers use to run their setup.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.Connection
{
    public interface IDelayedInitializationProvider
    {
        void Initialize();
    }
}
