/*
 * A converter factory contract that declares no members to implement.
 */
using System;

namespace Mobile.Domain.Repositories.Collections.Converting
{
    public interface IRepositoryItemsConverterFactory
    {
    }
}
