/*
 * Blotter item for a sign-in event. It shows the application, device, city, IP address and title,
 * with a thread-safe sign-in time, a command to manage sessions, and a map coordinate.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.Blotter.Items.PellaroLogin
{
    public interface IPellaroLoginItemViewModel : IBlotterItemViewModel, IDisposable
    {
        string Application { get; }
        string Device { get; }
        string City { get; }
        string IpAddress { get; }
        string Title { get; }

        IThreadSafeValueSourceViewModel<string> SignInTimeViewModel { get; } 
        IMobileCommand ManageSessionsCommand { get; }
        MapCoordinate Coordinate { get; }
    }
}
