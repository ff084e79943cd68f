using System;

namespace Mobile.Domain.CId.EmailAlerts
{
    public enum ConditionType
    {
        LessThan,
        GreaterThan,
        GreaterOrEqual,
        LessOrEqual,
        GreaterThanOrEqualTo,
        Above,
        Below,
    }
}
