/*
 * Blotter item for an unrecognized event, keeping only its raw protocol event type.
 */
using System;

namespace Mobile.ViewModels.Apps.Blotter.Items.Unknown
{
    public interface IUnknownBlotterItemViewModel : IBlotterItemViewModel, IDisposable
    {
        long ProtocolEventType { get; }
    }
}
