using System;

namespace Mobile.Domain.Partner
{
    public interface ITraderRank
    {
        /// <summary>
        /// Id is read-only, while the name, percentages and volume are settable.
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Name of rank
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// You Percentage from broker comission
        /// </summary>
        int ParentPartnerPercentage { get; set; }

        /// <summary>
        /// Broker Percentage from trade comission
        /// </summary>
        int BrokerPercentage { get; set; }

        /// <summary>
        /// Rest of comission
        /// </summary>
        int IBPercentage { get; }

        /// <summary>
        /// Volume of this rank in account's currency
        /// </summary>
        decimal Volume { get; set; }

        /// <summary>
        /// Raised with no payload; handlers reread the fields, including the read-only
        /// IBPercentage.
        /// </summary>
        event Action Updated;
    }
}
