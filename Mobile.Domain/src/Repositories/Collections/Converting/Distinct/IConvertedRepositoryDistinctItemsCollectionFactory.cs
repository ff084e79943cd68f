/*
 * A factory contract for converted distinct item collections that declares no members.
 */
using System;

namespace Mobile.Domain.Repositories.Collections.Converting.Distinct
{
    public interface IConvertedRepositoryDistinctItemsCollectionFactory
    {
    }
}
