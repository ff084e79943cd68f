/*
 * The kinds an algorithm can be; AlgoInfo.Type holds one, and Indicator is the default value.
 */
using System;

namespace Mobile.Domain.Automate
{
    public enum AlgoType
    {
        Indicator,
        Plugin,
        Bot,
        ActivatorResearch,
        Robot,
        CBot,
    }
}
