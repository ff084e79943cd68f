/*
 * Marks an observer of last-edited levels whose only contract is IDisposable.
 */
using System;

namespace Mobile.Domain.Drawings.Levels
{
    public interface ILastEditedLevelsObserver : IDisposable
    {
    }
}
