/*
 * Marks the start-copying command as a mobile command that must also be disposed.
 */
using System;
using System.Threading.Tasks;
using Mobile.ViewModels.Services.Navigation;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    public interface IStartCopyingCommand : IMobileCommand, IDisposable
    {
    }
}
