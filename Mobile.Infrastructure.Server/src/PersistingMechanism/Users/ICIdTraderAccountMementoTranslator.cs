namespace Mobile.Infrastructure.Server.PersistingMechanism.Users
{
    using Domain.CId.Account;

    /// <summary>
    /// The translator between the cId trader account and its memento.
    /// </summary>
    public interface ICIdTraderAccountMementoTranslator
    {
        /// <summary>
        /// The two overloads are inverses, used to persist accounts and restore them.
        /// </summary>
        ICIdTraderAccount Translate(CIdTraderAccountMemento memento);

        CIdTraderAccountMemento Translate(ICIdTraderAccount account);
    }
}
