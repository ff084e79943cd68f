using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// The last margin level threshold of each margin call type, keyed by the type's number.
    /// </summary>
    public class CIdMarginCallValuesMemento : IRootMemento
    {
        public Dictionary<int, decimal> MarginLevelThresholds { get; set; } = new Dictionary<int, decimal>();
    }
}
