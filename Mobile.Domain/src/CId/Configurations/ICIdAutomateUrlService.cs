/*
 * Declares building Automate URLs synchronously, each returned as a GetUrlActionResult, alongside
 * ready status. There is a base URL, a search URL and a base URL for one algorithm id. Unlike the
 * other URL services here, no call takes a token.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Localization;
using Mobile.Domain.User;
using System;

namespace Mobile.Domain.CId.Configurations
{
    public interface ICIdAutomateUrlService : IReadyStatusProvider
    {
        GetUrlActionResult GetAutomateBaseUrl();
        GetUrlActionResult GetAutomateSearchUrl();
        GetUrlActionResult GetAutomateBaseUrlWithAlgoId(long algorithmId);
    }
}
