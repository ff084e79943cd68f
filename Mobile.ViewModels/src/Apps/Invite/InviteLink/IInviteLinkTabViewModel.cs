/*
 * Invite link tab: nullable product name, type, link and a separate link for the QR code, a
 * loading flag, and commands to select a product and to share.
 */
using System;
using Core.Binding.Core;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.Invite.InviteLink
{
    public interface IInviteLinkTabViewModel : IInvitePageHelpButtonHolderTabViewModel, IDisposable
    {
        [NotNull] IMobileCommand SelectProductCommand { get; }
        [NotNull] IMobileCommand ShareCommand { get; }

        [CanBeNull] string ProductName { get; }
        [CanBeNull] string ProductType { get; }
        [CanBeNull] string Link { get; }
        [CanBeNull] string LinkForQrCode { get; }

        bool IsLoading { get; }
    }
}
