/*
 * Command interface for showing funds management that is also disposable and adds no members.
 */
using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw
{
    public interface IShowFundsManagementCommand : IMobileCommand, IDisposable
    {
    }
}
