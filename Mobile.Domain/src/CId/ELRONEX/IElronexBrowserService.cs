/*
 * Opens the account creation page for an environment type, the account page and the quick deposit
 * page, each as a task.
 */
using System.Threading.Tasks;
using Mobile.Domain.Account;

namespace Mobile.Domain.CId.ELRONEX
{
    public interface IElronexBrowserService
    {
        Task ShowCreateAccountPage(EnvironmentType environmentType);

        Task ShowMyElronexPage();

        Task ShowQuickDepositPage();
    }
}
