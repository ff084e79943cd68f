/*
 * A contract with a single method for showing a dialog about an app version mismatch. It takes no
 * arguments and returns nothing, so callers cannot await it or observe its outcome.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Async;
using Mobile.LocalizedStrings;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Mobile.Domain.Services
{
    public interface IShowDialogOnAppVersionMismatchService
    {
        void ShowDialog();
    }
}
