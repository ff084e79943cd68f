/*
 * Declares the follow-us page with one IFollowUsCommand for each of five social networks. It is a
 * navigable page that is also disposable, so its owner must dispose it.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.FollowUs;

namespace Mobile.ViewModels.FollowUs
{
    public interface IFollowUsViewModel : INavigatableViewModel, IPageViewModelShownInCurrentApp, IDisposable
    {
        IFollowUsCommand FacebookCommand { get; }
        IFollowUsCommand TwitterCommand { get; }
        IFollowUsCommand InstagramCommand { get; }
        IFollowUsCommand LinkedInCommand { get; }
        IFollowUsCommand TelegramCommand { get; }
    }
}
