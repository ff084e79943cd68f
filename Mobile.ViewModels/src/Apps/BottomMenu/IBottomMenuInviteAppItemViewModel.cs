/*
 * Marker interface for the invite entry; it also requires IDisposable.
 */
using System;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    public interface IBottomMenuInviteAppItemViewModel : IBottomMenuItemViewModel, IDisposable
    {
    }
}
