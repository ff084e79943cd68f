/*
 * Small blotter contracts: an error view model with a message and a nullable error-code source, a
 * daemon exposing such a source, a size-to-quantity formatter, and a loading-more visibility flag.
 */
namespace Mobile.ViewModels.Apps.Blotter
{
    using System;
    using Domain.Blotter.Events;
    using Domain.ValueSources;

    public interface IBlotterErrorViewModel : IDisposable
    {
        string ErrorMessage { get; }
        IValueSource<int?> ErrorCodeValueSource { get; }
    }

    public interface IBlotterSizeFormatter
    {
        string FormatAsQuantityString(IBlotterSize blotterSize);
    }

    public interface IBlotterErrorDaemon
    {
        IValueSource<int?> ErrorCodeValueSource { get; }
    }

    public interface IBlotterLoadingMoreViewModel : IDisposable
    {
        bool IsVisible { get; }
    }
}
