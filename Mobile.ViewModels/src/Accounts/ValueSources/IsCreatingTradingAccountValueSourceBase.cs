/*
 * Tracks whether an account creation is in progress as a main-thread boolean value source driven
 * by a creation controller's events. Started sets the value to true, and Succeeded or Failed set
 * it to false, each followed by Invalidate so dependents re-read Value. Dispose unsubscribes all
 * three handlers.
 */
using System;
using Mobile.Domain.Account;
using Core.Tools.Threading;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Accounts.ValueSources
{
    public abstract class IsCreatingTradingAccountValueSourceBase : AbstractValueSource<bool>, IDisposable
    {
        private readonly ICreateAccountController _createAccountController;
        private bool _value;

        protected IsCreatingTradingAccountValueSourceBase(ICreateAccountController createAccountController) : base(ThreadKind.Main)
        {
            _createAccountController = createAccountController;

            _createAccountController.Started += OnCreateAccountStarted;
            _createAccountController.Failed += OnCreateAccountFailed;
            _createAccountController.Succeeded += OnCreateAccountSucceeded;
        }

        /// <summary>
        /// Returns the stored flag directly; nothing is recalculated on read.
        /// </summary>
        public override bool Value => _value;

        private void OnCreateAccountSucceeded(AccountCreatedArgs accountCreatedArgs)
        {
            _value = false;
            Invalidate();
        }

        private void OnCreateAccountFailed(CreateAccountError createAccountError)
        {
            _value = false;
            Invalidate();
        }

        /// <summary>
        /// The flag is a single boolean, not a count. After two starts, the first Succeeded or
        /// Failed already sets it to false.
        /// </summary>
        private void OnCreateAccountStarted()
        {
            _value = true;
            Invalidate();
        }

        public void Dispose()
        {
            _createAccountController.Started -= OnCreateAccountStarted;
            _createAccountController.Failed -= OnCreateAccountFailed;
            _createAccountController.Succeeded -= OnCreateAccountSucceeded;
        }
    }
}
