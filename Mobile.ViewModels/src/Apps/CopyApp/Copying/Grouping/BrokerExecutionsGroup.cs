using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Grouping
{
    /// <summary>
    /// Key of a group of broker items: the execution the group starts with and the executions in
    /// it.
    /// </summary>
    public sealed class BrokerExecutionsGroup
    {
        public BrokerExecutionsGroup(IBrokerExecution brokerExecution, IReadOnlyList<IBrokerExecution> brokerExecutions)
        {
            BrokerExecution = brokerExecution;
            BrokerExecutions = brokerExecutions;
        }

        public IBrokerExecution BrokerExecution { get; }

        public IReadOnlyList<IBrokerExecution> BrokerExecutions { get; }
    }
}
