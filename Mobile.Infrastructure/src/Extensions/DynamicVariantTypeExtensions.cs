/*
 * Reads nested values out of a DynamicVariantType by property name: a single child object, list
 * elements or dictionary values. Only entries that are DynamicVariantType are kept, and the list
 * and dictionary results are returned as arrays.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Mapper;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Extensions
{
	public static class DynamicVariantTypeExtensions
	{
		public static IEnumerable<DynamicVariantType> GetEnumerableProperty(this DynamicVariantType memento, string propertyName)
		{
			// A null memento, or a property that is not an IObjectStorage sequence, yields an
			// empty array instead of null.
			return 
				(memento?[propertyName] as IEnumerable<IObjectStorage> ?? Enumerable.Empty<IObjectStorage>())
				.Select(value => value as DynamicVariantType)
				.ExceptNull()
				.ToArray();
		}
		public static IEnumerable<DynamicVariantType> GetDictionaryProperty<TKey>(this DynamicVariantType memento, string propertyName)
		{
			// TKey must match the stored dictionary's key type exactly. Otherwise the cast fails
			// and the result is empty.
			return (memento[propertyName] as Dictionary<TKey, IObjectStorage> ?? new Dictionary<TKey, IObjectStorage>())
				   .Values
				   .Select(value => value as DynamicVariantType)
				   .ExceptNull()
				   .ToArray();
		}
		public static DynamicVariantType GetChild(this DynamicVariantType source, string itemName)
		{
			return source?[itemName] as DynamicVariantType;
		}
	}
}
