/*
 * Maps PerPellaroMementoBase subclasses: Items as a dictionary and DefaultItem as nullable.
 */
using System;
using System.Collections.Generic;
using Core.Mapper.Configuration;

namespace Mobile.Domain.Persistence
{
    public class PerPellaroMementoBaseMap<TPerPellaro, TItem> : ClassMap<TPerPellaro>
        where TPerPellaro : PerPellaroMementoBase<TItem>
        where TItem : class
    {
        public PerPellaroMementoBaseMap()
        {
            // A null Items value read back becomes an empty dictionary, so Items is never left
            // null after loading.
            MapAsDictionary("Items", m => m.Items, (m, value) => m.Items = value ?? new Dictionary<long, TItem>());
            MapAsNullable("DefaultItem", m => m.DefaultItem, (m, value) => m.DefaultItem = value);
        }
    }
}
