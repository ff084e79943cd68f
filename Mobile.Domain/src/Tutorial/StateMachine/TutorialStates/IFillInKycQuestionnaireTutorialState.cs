/*
 * Empty marker interface extending ITutorialState to identify this state.
 */
using System;

namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates
{
    public interface IFillInKycQuestionnaireTutorialState : ITutorialState
    {
    }
}
