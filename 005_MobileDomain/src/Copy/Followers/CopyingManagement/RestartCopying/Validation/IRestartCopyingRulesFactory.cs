using System;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    public interface IRestartCopyingRulesFactory
    {
    }
}
