/*
 * Questionnaire value of nullable TradingPurpose that also exposes an integer Score.
 */
using Mobile.Domain.ProfileManagement.Enums;
using System;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface ITradingPurposeQuestion : IQuestionnaireEnum<Enums.TradingPurpose?>
    {
        int Score { get; }
    }
}
