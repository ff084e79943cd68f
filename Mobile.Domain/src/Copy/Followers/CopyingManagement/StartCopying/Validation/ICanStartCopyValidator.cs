using System;
using System.Collections.Generic;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    public interface ICanStartCopyValidator : IDisposable
    {
        /// <summary>False while any rule ends in an error.</summary>
        bool CanStartCopy { get; }

        /// <summary>The rules whose result is a warning or an error.</summary>
        IReadOnlyList<IStartCopyRule> ViolatedRules { get; }

        event Action Updated;
    }
}
