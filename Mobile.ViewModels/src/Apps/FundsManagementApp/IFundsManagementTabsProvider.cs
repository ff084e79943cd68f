/*
 * Provides the funds management tabs as a non-null array of non-null items, and must be disposed
 * by its owner.
 */
using System;
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public interface IFundsManagementTabsProvider : IDisposable
    {
        [ItemNotNull, NotNull]
        ITabViewModel[] Tabs { get; }
    }
}
