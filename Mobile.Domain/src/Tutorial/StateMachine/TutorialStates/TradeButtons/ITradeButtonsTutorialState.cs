/*
 * Empty marker interface; unlike the state interfaces, it does not extend ITutorialState.
 */
namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons
{
    public interface ITradeButtonsTutorialState
    {
    }
}
