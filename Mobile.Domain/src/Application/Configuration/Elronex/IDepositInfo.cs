/*
 * Exposes two deposit URL strings, a plain one and a frame one, both with token.
 */
using System;

namespace Mobile.Domain.Application.Configuration.Elronex
{
    public interface IDepositInfo
    {
        string UrlWithToken { get; }

        string FrameUrlWithToken { get; }
    }
}
