/*
 * Account-opening links in four forms, plain or frame, each with and without a token.
 */
using System;

namespace Mobile.Domain.Application.Configuration.Elronex
{
    public interface IOpenAccountInfo
    {
        string Url { get; }

        string FrameUrl { get; }

        string UrlWithToken { get; }

        string FrameUrlWithToken { get; }
    }
}
