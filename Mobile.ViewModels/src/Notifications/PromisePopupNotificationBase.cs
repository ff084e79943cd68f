/*
 * Base for two-state popups that show InProgress until a promise completes, then switch to Success
 * or Error by the result's Succeed flag and fade out. The completion callback is registered only
 * in OnShown, after the base handling, and Result keeps its default value until completion.
 */
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Promises;

namespace Mobile.ViewModels.Notifications
{
    public abstract class PromisePopupNotificationBase<TResult> : TwoStatePopupNotificationBase
        where TResult : PromiseResult
    {
        private readonly IPromise<TResult> _promise;

        protected PromisePopupNotificationBase(IPopupNotificationService popupNotificationService, IPromise<TResult> promise) : base(popupNotificationService,
            PopupNotificationState.InProgress)
        {
            _promise = promise;
        }

        protected TResult Result { get; private set; }

        public override void OnShown()
        {
            base.OnShown();
            _promise.OnCompleted(OnActionCompleted);
        }

        private void OnActionCompleted(TResult result)
        {
            Result = result;
            // Result is stored before the state change so handlers and overrides reacting to
            // StateChanged can read it.
            ChangeStateAndFadeOut(result.Succeed ? PopupNotificationState.Success : PopupNotificationState.Error);
        }
    }
}
