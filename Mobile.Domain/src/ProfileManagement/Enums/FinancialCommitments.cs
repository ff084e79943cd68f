/*
 * Kinds of regular financial commitment, numbered 0 to 4.
 */
namespace Mobile.Domain.ProfileManagement.Enums
{
    public enum FinancialCommitments
    {
        Rent,

        Loan,

        MortgagePayments,

        Other,

        NoRegularFinancialCommitments
    }
}
