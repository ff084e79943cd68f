/*
 * A hyperlink's title and the command bound to it.
 */
using Core.Binding.Core;
using System;

namespace Mobile.ViewModels.Controls.Hyperlink
{
    public interface IHyperlinkViewModel : IDisposable
    {
        string Title { get; }
        IMobileCommand Command { get; }
    }
}
