using System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.Drawer
{
    public interface IDrawerViewModel : IViewModel, IDisposable
    {
        /// <summary>Whether the main menu can be opened on the current page.</summary>
        bool ShowMainMenu { get; }
    }
}
