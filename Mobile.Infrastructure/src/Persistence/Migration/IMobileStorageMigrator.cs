/*
 * Migrates stored data and returns it as a string-keyed map of DynamicVariantType.
 */
using Core.Mapper;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Persistence.Migration
{
    public interface IMobileStorageMigrator
    {
        Dictionary<string, DynamicVariantType> Migrate();
    }
}
