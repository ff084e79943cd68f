/*
 * Converts user profiles to mementos and back, through two Translate overloads chosen by argument
 * type.
 */
using Mobile.Domain.CId.Account;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    public interface ICIdUserProfileMementoTranslator
    {
        ICIdUserProfile Translate(CIdUserProfileMemento memento);
        CIdUserProfileMemento Translate(ICIdUserProfile memento);
    }
}
