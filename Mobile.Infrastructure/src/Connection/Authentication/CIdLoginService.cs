/*
 * Exposes the stored login data (user profile, auto-login flag, auth token and in-app token) as
 * properties that read and write straight through to a memento created lazily on first access. The
 * profile is translated between domain and memento form in both directions. Two of the setters
 * raise change events so listeners can react to a new token or auto-login setting.
 */
using System;
using Core.Binding;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Account;
using Mobile.Infrastructure.Server.Connection.CId.Authentication;
using Mobile.Infrastructure.Server.Connections;
using ProtoBuf;

namespace Mobile.Infrastructure.Connection.Authentication
{
    [Export(InstanceKind.StandAlone, typeof(ICIdLoginService))]
    public class CIdLoginService : ICIdLoginService
    {
        public CIdLoginService(Lazy<CIdLoginMemento> cIdLoginMementoLazy, ICIdUserProfileMementoTranslator cIdUserProfileMementoTranslator)
        {
            _cIdLoginMementoLazy = cIdLoginMementoLazy;
            _cIdUserProfileMementoTranslator = cIdUserProfileMementoTranslator;
        }
        
        public event Action AuthTokenChanged;
        
        public event Action IsAutoLoginNeededChanged;

        public ICIdUserProfile UserProfile
        {
            // Null maps to null in both directions, so the translator is only called with a
            // non-null profile.
            get => CIdLoginMemento.UserProfile == null ? null : _cIdUserProfileMementoTranslator.Translate(CIdLoginMemento.UserProfile);
            set => CIdLoginMemento.UserProfile = value != null ? _cIdUserProfileMementoTranslator.Translate(value) : null;
        }

        public bool IsAutoLoginNeeded
        {
            get => CIdLoginMemento.IsAutoLoginNeeded;
            set
            {
                // Setting the same value returns early, so IsAutoLoginNeededChanged fires only on
                // a real change.
                if (CIdLoginMemento.IsAutoLoginNeeded == value)
                {
                    return;
                }

                CIdLoginMemento.IsAutoLoginNeeded = value;

                IsAutoLoginNeededChanged.Raise();
            }
        }

        public string AuthToken
        {
            get => CIdLoginMemento.AuthToken;
            set
            {
                // Unlike IsAutoLoginNeeded there is no equality check, so AuthTokenChanged fires
                // on every assignment, including the same token or null.
                CIdLoginMemento.AuthToken = value;
                AuthTokenChanged.Raise();
            }
        }

        public string InAppToken
        {
            get => CIdLoginMemento.InAppToken;
            set => CIdLoginMemento.InAppToken = value;
        }

        /// <summary>
        /// The Lazy defers creating the memento until a property is first read or written.
        /// </summary>
        private CIdLoginMemento CIdLoginMemento => _cIdLoginMementoLazy.Value;

        private readonly Lazy<CIdLoginMemento> _cIdLoginMementoLazy;
        private readonly ICIdUserProfileMementoTranslator _cIdUserProfileMementoTranslator;
    }
}
