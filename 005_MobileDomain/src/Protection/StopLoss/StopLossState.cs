using System;

namespace Mobile.Domain.Protection.StopLoss
{
    public class StopLossState
    {
    }
}
