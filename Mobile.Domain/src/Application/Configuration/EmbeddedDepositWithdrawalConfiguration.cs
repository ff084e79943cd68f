/*
 * Mutable switch for embedded deposit and withdrawal, with each flow's initial URL.
 */
namespace Mobile.Domain.Application.Configuration
{
    public class EmbeddedDepositWithdrawalConfiguration
    {
        public bool IsEnabled { get; set; }
        public string DepositInitialUrl { get; set; }
        public string WithdrawalInitialUrl { get; set; }
    }
}
