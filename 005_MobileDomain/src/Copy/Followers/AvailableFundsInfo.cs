using System;

namespace Mobile.Domain.Copy.Followers
{
    public class AvailableFundsInfo
    {
    }
}
