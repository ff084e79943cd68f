using System;

namespace Mobile.Domain.Partner
{
    /// <summary>
    /// A rank of the partner programme; the introducing broker keeps what the parent partner and the
    /// broker leave of the commission.
    /// </summary>
    public class TraderRank : ITraderRank
    {
        public TraderRank(int id)
        {
            Id = id;
        }

        public int Id { get; }

        public string Name { get; set; }

        public int ParentPartnerPercentage { get; set; }

        public int BrokerPercentage { get; set; }

        public int IBPercentage => 100 - ParentPartnerPercentage - BrokerPercentage;

        public decimal Volume { get; set; }

        public event Action Updated;

        public void RaiseUpdated() => Updated?.Invoke();
    }
}
