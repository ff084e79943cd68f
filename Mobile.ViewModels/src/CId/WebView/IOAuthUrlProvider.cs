/*
 * Supplies the OAuth page URL, reports readiness through IReadyStatusProvider, and raises
 * UrlChanged so listeners re-read Url.
 */
using System;
using Mobile.Domain.Application.Ready;

namespace Mobile.ViewModels.CId.WebView
{
    public interface IOAuthUrlProvider : IReadyStatusProvider
    {
        string Url { get; }

        event Action UrlChanged;
    }
}
