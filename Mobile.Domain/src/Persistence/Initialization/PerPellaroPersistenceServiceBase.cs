/*
 * Keeps one item per logged-in user inside a shared PerPellaroMementoBase, keyed by UserId, plus a
 * DefaultItem used while LoggedInUser is null. Missing items are made by IMementoFactory and
 * stored in the shared memento, so a read can add an entry. Login and sign-out events are
 * subscribed in the constructor, and only Dispose removes them.
 */
using System;
using Mobile.Domain.Connection;

namespace Mobile.Domain.Persistence.Initialization
{
    /// <summary>
    /// Gives the memento of the logged-in CId user (the default one while nobody is logged in),
    /// creating it on first use, and tells subclasses when the user changes.
    /// </summary>
    public abstract class PerPellaroPersistenceServiceBase<T> : IDisposable where T : class
    {
        private readonly PerPellaroMementoBase<T> _memento;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IMementoFactory _mementoFactory;

        protected PerPellaroPersistenceServiceBase(PerPellaroMementoBase<T> memento,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IMementoFactory mementoFactory)
        {
            _memento = memento;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _mementoFactory = mementoFactory;
            // While subscribed, the provider keeps a reference to this service, so Dispose must be
            // called to release it.
            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
            _cIdMainConnectionStatusProvider.SignedOut += OnSignedOut;
        }

        protected T MementoForCurrentUser
        {
            get
            {
                var user = _cIdMainConnectionStatusProvider.LoggedInUser;
                if (user == null)
                {
                    // The ??= pattern stores the new memento in DefaultItem, so later anonymous
                    // reads reuse the same instance.
                    return _memento.DefaultItem ?? (_memento.DefaultItem = CreateMemento());
                }

                // A stored null counts as a missing key and is replaced. The getter therefore
                // never returns null unless the factory does, and it throws instead on a null
                // result.
                if (!_memento.Items.TryGetValue(user.UserId, out var memento) || memento == null)
                {
                    memento = CreateMemento();
                    _memento.Items[user.UserId] = memento;
                }

                return memento;
            }
        }

        /// <summary>
        /// Runs for both login and sign-out and receives no arguments. An override that reads
        /// MementoForCurrentUser gets the item for whichever user LoggedInUser returns at that
        /// moment.
        /// </summary>
        protected virtual void OnMementoForCurrentUserChanged()
        {
        }

        public virtual void Dispose()
        {
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
            _cIdMainConnectionStatusProvider.SignedOut -= OnSignedOut;
        }

        private T CreateMemento()
        {
            // The factory returns object; the cast to T throws InvalidCastException if it produced
            // another type.
            return (T)_mementoFactory.Create(typeof(T));
        }

        private void OnLoggedIn(CIdLoggedInEventArgs args)
        {
            OnMementoForCurrentUserChanged();
        }

        private void OnSignedOut()
        {
            OnMementoForCurrentUserChanged();
        }
    }
}
