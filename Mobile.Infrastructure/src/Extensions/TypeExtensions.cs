/*
 * Checks whether an object is an instance of a type through TypeInfo assignability; a null object
 * always gives false.
 */
using System;
using System.Reflection;

namespace Mobile.Infrastructure.Extensions
{
	public static class TypeExtensions
	{
		public static bool IsInstanceOfType(this Type type, object obj)
		{
			return obj != null && type.GetTypeInfo().IsAssignableFrom(obj.GetType().GetTypeInfo());
		}
	}
}
