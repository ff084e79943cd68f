/*
 * Asynchronously supplies the text for the trade buttons tutorial state.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons
{
    public interface ITextForTradeButtonsTutorialStateProvider
    {
        Task<string> Get();
    }
}
