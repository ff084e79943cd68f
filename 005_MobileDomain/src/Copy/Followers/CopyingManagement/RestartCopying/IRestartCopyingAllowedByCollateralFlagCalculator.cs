using System;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying
{
    public interface IRestartCopyingAllowedByCollateralFlagCalculator
    {
    }
}
