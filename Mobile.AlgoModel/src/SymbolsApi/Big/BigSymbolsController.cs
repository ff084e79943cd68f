/*
 * Combines a settings controller and a subscription controller for big symbols and gives them one
 * lifetime. Both are built in the constructor from their factories, using the same message
 * dispatcher and symbol provider. Tick handlers are attached to the subscription controller
 * itself. Disposing this object disposes both controllers.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.AlgoModel.Dispatchers;
using Mobile.Domain.Repositories;
using System;

namespace Mobile.AlgoModel.SymbolsApi.Big
{
    [Export(InstanceKind.Multiple, typeof(IBigSymbolsController))]
    public class BigSymbolsController : IBigSymbolsController
    {
        private readonly IBigSymbolSettingsController _symbolSettingsController;
        private readonly IBigSymbolSubscriptionController _symbolSubscriptionController;

        public BigSymbolsController(
            IMessageDispatcher messageDispatcher,
            IBigSymbolProvider bigSymbolProvider, ILazyLightSymbolRepository lightSymbolRepository,
            IFactory<IMessageDispatcher, IBigSymbolProvider, IBigSymbolSettingsController>symbolSettingsControllerFactory,
            IFactory<IMessageDispatcher, IBigSymbolProvider, IBigSymbolSubscriptionController>symbolSubscriptionControllerFactory)
        {
            _symbolSettingsController =symbolSettingsControllerFactory.Create(messageDispatcher, bigSymbolProvider);
            _symbolSubscriptionController =symbolSubscriptionControllerFactory.Create(messageDispatcher, bigSymbolProvider);
        }

        #region Events

        /// <summary>
        /// Adding or removing a handler here forwards it straight to the subscription controller. A
        /// handler therefore stays attached to that controller and fires on its ticks, with no
        /// wrapper in between.
        /// </summary>
        public event Action Tick
        {
            add => _symbolSubscriptionController.Tick += value;
            remove => _symbolSubscriptionController.Tick -= value;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the settings controller first and the subscription controller second. If the
        /// first Dispose throws, the second one is never reached.
        /// </summary>
        public void Dispose()
        {
            _symbolSettingsController.Dispose();
            _symbolSubscriptionController.Dispose();
        }

        #endregion
    }
}
