/*
 * Declares the IStorableMemento interface, which has no members of its own.
 */
using System;

namespace Mobile.Domain.Persistence
{
    public interface IStorableMemento
    {
    }
}
