/*
 * A disposable service interface that declares no members of its own.
 */
using System;

namespace Mobile.Domain.Sizes
{
    public interface ISizePersistenceService : IDisposable
    {
    }
}
