/*
 * A subtype of the file adapter that adds no members of its own.
 */
using System;

namespace Mobile.Domain.Services.Files
{
    public interface ISharedFileAdapter : IFileAdapter
    {
    }
}
