/*
 * Sorts broker rows so that the broker whose BrokerName equals the current configuration's
 * ImmutableSimplifiedName comes first, and all other brokers follow in ordinal order of
 * BrokerName. The two overloads apply the same rule, one to select-investment broker rows and one
 * to IBrokerViewModel.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.CopyApp.Copying.Grouping;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    [Export(InstanceKind.SingleInstance, typeof(IBrokerViewModelComparer))]
    public sealed class BrokerViewModelComparer : IBrokerViewModelComparer
    {
        public int Compare(ISelectInvestmentBrokerViewModel left, ISelectInvestmentBrokerViewModel right, IBrokerConfiguration brokerConfiguration)
        {
            if (left.BrokerName == brokerConfiguration.ImmutableSimplifiedName)
                return -1;

            if (right.BrokerName == brokerConfiguration.ImmutableSimplifiedName)
                return 1;

            // Only reached when neither side is the configured broker. Ordinal compares character
            // codes, so "Alpha" (65) sorts before "alpha" (97).
            return string.Compare(left.BrokerName, right.BrokerName, StringComparison.Ordinal);
        }

        public int Compare(IBrokerViewModel left, IBrokerViewModel right, IBrokerConfiguration brokerConfiguration)
        {
            if (left.BrokerName == brokerConfiguration.ImmutableSimplifiedName)
                return -1;

            if (right.BrokerName == brokerConfiguration.ImmutableSimplifiedName)
                return 1;

            return string.Compare(left.BrokerName, right.BrokerName, StringComparison.Ordinal);
        }
    }
}
