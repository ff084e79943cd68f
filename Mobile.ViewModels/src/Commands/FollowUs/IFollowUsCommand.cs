/*
 * Asynchronous mobile command contract for the follow-us action; it declares no members of its
 * own.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands.FollowUs
{
    public interface IFollowUsCommand : Mobile.ViewModels.Commands.Async.IAsyncMobileCommand
    {
    }
}
