using Mobile.Domain.ProfileManagement.Enums;
using System;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface ITotalEstimatedNetWorth
    {
        int Score { get; }
    }
}
