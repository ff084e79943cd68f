/*
 * Internal NullableAttribute that holds nullability flags as a byte array. The single-byte
 * constructor wraps its value in a one-element array, while the array constructor keeps the given
 * array as is.
 */
using System;

namespace System.Runtime.CompilerServices
{
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.GenericParameter | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
  internal sealed class NullableAttribute : Attribute
  {
    public readonly byte[] NullableFlags;
    
    public NullableAttribute(byte value)
    {
      NullableFlags = new[] { value };
    }

    public NullableAttribute(byte[] value)
    {
      NullableFlags = value;
    }
  }
}
