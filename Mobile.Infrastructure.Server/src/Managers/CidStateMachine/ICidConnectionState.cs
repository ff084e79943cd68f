/*
 * One state of the CId connection state machine: Initialize takes a main connection manager and a
 * transition object of the types its properties expose, and Enter and Exit are its entry and exit
 * hooks.
 */
namespace Mobile.Infrastructure.Server.Managers.CidStateMachine
{
    using Domain.CId.Authentication;

    public interface ICidConnectionState
    {
        string Name { get; }

        ICIdMainConnectionManager CIdMainConnectionManager { get; }

        ICidConnectionStateTransition Transition { get; }

        void Initialize(ICIdMainConnectionManager context, ICidConnectionStateTransition transition);

        void Enter();
        void Exit();
    }
}
