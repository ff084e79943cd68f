/*
 * One sponsor product entry with name, type, link, a selected flag and a select command;
 * disposable by its owner.
 */
using System;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Invite.InviteLink
{
    public interface ISponsorProductViewModel : IViewModel, IDisposable
    {
        string Name { get; }
        string Type { get; }
        string Link { get; }
        bool IsSelected { get; }

        [NotNull] IMobileCommand SelectCommand { get; }
    }
}
