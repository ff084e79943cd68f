/*
 * A dictionary factory contract for repository items that declares no members.
 */
using System;

namespace Mobile.Domain.Repositories.Collections.Dictionary
{
    public interface IRepositoryItemsDictionaryFactory
    {
    }
}
