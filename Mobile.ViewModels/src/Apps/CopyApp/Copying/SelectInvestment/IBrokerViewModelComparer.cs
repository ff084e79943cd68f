/*
 * Orders broker view models using broker configuration. One overload handles select-investment
 * brokers and one handles grouping brokers; the compile-time argument type picks the overload.
 */
using Core.BrokerConfiguration;
using Mobile.ViewModels.Apps.CopyApp.Copying.Grouping;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    public interface IBrokerViewModelComparer
    {
        int Compare(ISelectInvestmentBrokerViewModel left,
                    ISelectInvestmentBrokerViewModel right,
                    IBrokerConfiguration brokerConfiguration);
        int Compare(IBrokerViewModel left,
                    IBrokerViewModel right,
                    IBrokerConfiguration brokerConfiguration);
    }
}
