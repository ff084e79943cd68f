/*
 * Base class for named connection states. The constructor sets the name and creates a logger for
 * that name. Initialize stores the manager and the transition object. Enter attaches handlers to
 * the manager's Ready and NotReady events, and Exit removes them. Subclasses may override the
 * NotReady handler, while the Ready handler only logs.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Server.Managers.CidStateMachine
{
	public abstract class CidConnectionStateBase : ICidConnectionState
	{
		protected readonly ILogger Logger;

		protected CidConnectionStateBase(string name)
		{
			Name = name;
			Logger = LoggerFactory.GetClassLogger(name);
		}

		public ICIdMainConnectionManager CIdMainConnectionManager { get; private set; }
		public ICidConnectionStateTransition Transition { get; private set; }

		/// <summary>
		/// Call this before Enter or Exit, because both read CIdMainConnectionManager without a
		/// null check.
		/// </summary>
		public void Initialize(ICIdMainConnectionManager manager, ICidConnectionStateTransition transition)
		{
			CIdMainConnectionManager = manager;
			Transition = transition;
		}

		public virtual void Enter()
		{
			CIdMainConnectionManager.Ready += OnCIdConnectionReady;
			CIdMainConnectionManager.NotReady += OnCIdConnectionNotReady;
		}

		public virtual void Exit()
		{
			CIdMainConnectionManager.Ready -= OnCIdConnectionReady;
			CIdMainConnectionManager.NotReady -= OnCIdConnectionNotReady;
		}

		public string Name { get; }

		private void OnCIdConnectionReady()
		{
			Logger.Info("CIdConnection became Ready");
		}

		protected virtual void OnCIdConnectionNotReady()
		{
			Logger.Info("CIdConnection became NotReady");
		}
	}
}
