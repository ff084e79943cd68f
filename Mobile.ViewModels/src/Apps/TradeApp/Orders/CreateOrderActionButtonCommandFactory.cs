/*
 * Builds action-button commands that open the create-order screen. All three Create overloads end
 * in the one that takes a Func. A parameters factory is passed in as its Create method group, and
 * fixed parameters are wrapped in a lambda that returns them. On each press, the command gets the
 * parameters, raises the clicked event and pushes CreateOrderViewModel with those parameters, in
 * that order.
 */
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.ParametersFactory;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Services.Navigation;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    [Export(exportedTypes: new[] { typeof(ICreateOrderActionButtonCommandFactory) })]
    public class CreateOrderActionButtonCommandFactory : ICreateOrderActionButtonCommandFactory
    {
        private readonly ICreateOrderClickedFromActionButtonEventSource _createOrderClickedFromActionButtonEventSource;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;

        public CreateOrderActionButtonCommandFactory(
            [NotNull] ICreateOrderClickedFromActionButtonEventSource createOrderClickedFromActionButtonEventSource,
            [NotNull] INavigationService navigationService,
            [NotNull] INavigationCommandFactory navigationCommandFactory)
        {
            _createOrderClickedFromActionButtonEventSource = createOrderClickedFromActionButtonEventSource;
            _navigationService = navigationService;
            _navigationCommandFactory = navigationCommandFactory;
        }

        public IActionButtonCommand Create(
            ICreateOrderViewModelParametersFactory parametersFactory)
        {
            // Passing the method group defers the factory call, so fresh parameters are built on
            // every press rather than once when the command is created.
            return Create(parametersFactory.Create);
        }

        public IActionButtonCommand Create(
           CreateOrderViewModelParameters parameters)
        {
            // The same captured parameters object is handed to every push this command makes.
            return Create(() => parameters);
        }

        public IActionButtonCommand Create(
            Func<CreateOrderViewModelParameters> parametersGetter)
        {
            return new ActionButtonCommand(
                _navigationCommandFactory.Create(() =>
                {
                    // The parameters are fetched first, so a getter that throws stops both the
                    // event and the navigation.
                    var orderParameter = parametersGetter();
                    _createOrderClickedFromActionButtonEventSource.Raise();
                    _navigationService.Push(typeof(CreateOrderViewModel), orderParameter);
                }),
                ActionButtonType.CreateOrder,
                () => MobileStrings.NewOrder);
        }
    }
}
