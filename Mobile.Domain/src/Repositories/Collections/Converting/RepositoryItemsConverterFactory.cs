/*
 * Implements IRepositoryItemsConverterFactory without declaring any members of its own.
 */
namespace Mobile.Domain.Repositories.Collections.Converting
{
    public class RepositoryItemsConverterFactory : IRepositoryItemsConverterFactory
    {
    }
}
