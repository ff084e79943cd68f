using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Configurations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.Automate
{
    public interface IAutomateAppSearchToolbarItemViewModel : IViewModel, IDisposable
    {
        TabToolbarItemKind Kind { get; }
        string Title { get; }
        bool IsVisible { get; }
        Core.Binding.Core.IMobileCommand Command { get; }
    }
}
