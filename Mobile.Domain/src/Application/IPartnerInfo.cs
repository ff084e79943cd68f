using System;
using System.Linq;
using Mobile.Domain.Application.Configuration;

namespace Mobile.Domain.Application
{
    public interface IPartnerInfo
    {
        string ReferalUrlBase { get; }

        RedirectDestination[] RedirectDestinations { get; }

        /// <summary>
        /// The web app's link: the first redirect destination (the build lists the web app first).
        /// </summary>
        string GetMiriNexWebLink() => RedirectDestinations?.FirstOrDefault()?.Url;
    }
}
