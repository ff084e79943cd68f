/*
 * Holds a single OAuth token that can be set, read and cleared.
 */
using Core.Container.Attributes;
using System;

namespace Mobile.Domain.CId.Authentication
{
    public interface IOAuthTokenStorage
    {
        void Set(string token);
        void Clear();
        string Token { get; }
    }
}
