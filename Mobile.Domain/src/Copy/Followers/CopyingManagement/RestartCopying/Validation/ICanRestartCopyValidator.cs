/*
 * Adds no members to ICanStartCopyValidator; it gives the restart validator its own interface
 * type.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using System;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    public interface ICanRestartCopyValidator : ICanStartCopyValidator
    {
    }
}
