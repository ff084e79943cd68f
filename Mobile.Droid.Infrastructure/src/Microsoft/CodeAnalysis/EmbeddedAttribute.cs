/*
 * Marker attribute with no members, declared as internal in the Microsoft.CodeAnalysis namespace.
 */
using System;

namespace Microsoft.CodeAnalysis
{
  internal sealed class EmbeddedAttribute : Attribute
  {
    public EmbeddedAttribute()
    {
    }
  }
}
