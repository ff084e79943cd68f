/*
 * Provides the current screen title, with a parameterless Changed event.
 */
using System;

namespace Mobile.ViewModels.Services
{
    public interface IActiveScreenTitleProvider
    {
        string Title { get; }

        event Action Changed;
    }
}
