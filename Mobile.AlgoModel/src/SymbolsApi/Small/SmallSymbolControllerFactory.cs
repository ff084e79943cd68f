/*
 * Creates the subscription and info controllers for a storage, both bound to the message exchanger
 * given at construction. Every controller it creates shares that one exchanger.
 */
using Mobile.AlgoModel.Dispatchers;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    /// <inheritdoc cref="ISmallSymbolControllerFactory"/>
    public class SmallSymbolControllerFactory : ISmallSymbolControllerFactory
    {
        private readonly IMessageExchanger _messageDispatcherStrategy;

        public SmallSymbolControllerFactory(IMessageExchanger messageDispatcherStrategy) =>
            _messageDispatcherStrategy = messageDispatcherStrategy;

        #region Implementation of ISmallSymbolControllerFactory

        /// <summary>
        /// The storage is passed in by the caller, so the controller reads and updates the same
        /// symbols as its caller.
        /// </summary>
        public ISmallSymbolSubscriptionController CreateSubscriptionController(
            ISmallSymbolStorage storage) =>
            new SmallSymbolSubscriptionController(storage, _messageDispatcherStrategy);

        public ISmallSymbolInfoController CreateInfoController(ISmallSymbolStorage storage) =>
            new SmallSymbolInfoController(storage, _messageDispatcherStrategy);

        #endregion
    }
}
