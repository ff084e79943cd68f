/*
 * Questionnaire value of nullable TotalEstimatedNetWorth that also exposes an integer Score.
 */
using Mobile.Domain.ProfileManagement.Enums;
using System;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface ITotalEstimatedNetWorth : IQuestionnaireEnum<Enums.TotalEstimatedNetWorth?>
    {
        int Score { get; }
    }
}
