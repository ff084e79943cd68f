/*
 * Deposit currencies for live accounts: a distinct type over the shared base that adds no members.
 */
namespace Core.GuiSettings.Model
{
    public class LiveDepositCurrenciesSettingsSection : DepositCurrenciesSettingsSection
    {
    }
}
