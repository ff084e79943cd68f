/*
 * A title plus two token-bearing URLs, one plain and one for frames.
 */
using JetBrains.Annotations;
using System;

namespace Mobile.Domain.Application.Configuration.Elronex
{
    public interface IMyElronexInfo
    {
        string Title { get; }
        string UrlWithToken { get; }
        string FrameUrlWithToken { get; }
    }
}
