using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    /// <summary>
    /// The invite link a strategy was opened from; sent along when copying starts.
    /// </summary>
    public class InviteLinkParameters
    {
        public InviteLinkParameters(string code, long id)
        {
            Code = code;
            Id = id;
        }

        public string Code { get; }

        public long Id { get; }
    }
}
