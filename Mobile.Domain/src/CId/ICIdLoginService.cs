/*
 * Contract for the shared login state: the user profile, an auto-login flag and two tokens, with
 * events raised when the auth token or the auto-login flag changes.
 */
using Core.Binding;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Account;
using ProtoBuf;
using System;

namespace Mobile.Domain.CId
{
    public interface ICIdLoginService
    {
        event Action AuthTokenChanged;
        event Action IsAutoLoginNeededChanged;
        ICIdUserProfile UserProfile { get; set; }
        bool IsAutoLoginNeeded { get; set; }
        string AuthToken { get; set; }
        string InAppToken { get; set; }
    }
}
