/*
 * Implements IConvertedRepositoryDistinctItemsCollectionFactory without declaring any members of
 * its own.
 */
namespace Mobile.Domain.Repositories.Collections.Converting.Distinct
{
    public class ConvertedRepositoryDistinctItemsCollectionFactory : IConvertedRepositoryDistinctItemsCollectionFactory
    {
    }
}
