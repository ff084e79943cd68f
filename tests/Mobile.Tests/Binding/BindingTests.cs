/*
 * Checks the binding layer against a test view and view model: binding modes, converters, paths
 * through replaced objects, event-to-command binding, view interactions and clearing bindings.
 * Each test builds its view, view model and binding set through Create.
 */
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using Mobile.ViewModels.Converters;
using Xunit;

namespace Mobile.Tests.Binding
{
    public class BindingTests
    {
        /// <summary>
        /// Converts both ways with the invariant culture, so "1.5" never depends on the machine's
        /// locale. Text that does not parse converts back to null.
        /// </summary>
        private sealed class AmountToTextConverter : ValueConverter<decimal?, string>
        {
            protected override string TypedConvert(decimal? value, object parameter) =>
                value == null ? string.Empty : value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

            protected override decimal? TypedConvertBack(string value, object parameter) =>
                decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var number) ? number : (decimal?)null;
        }

        /// <summary>
        /// Overrides only the forward conversion; the test below expects ConvertBack to throw
        /// NotSupportedException.
        /// </summary>
        private sealed class ExpressionOnlyConverter : ValueConverter<string, int>
        {
            protected override int TypedConvert(string value, object parameter) => value?.Length ?? 0;
        }

        /// <summary>
        /// The data context is set before the binding set is made. Apply then binds against this
        /// view model.
        /// </summary>
        private static (TestView View, TestViewModel ViewModel, BindingDescriptionSet<TestView, TestViewModel> Set) Create()
        {
            var view = new TestView();
            var viewModel = new TestViewModel();
            view.BindingContext.DataContext = viewModel;
            return (view, viewModel, new BindingDescriptionSet<TestView, TestViewModel>(view));
        }

        [Fact]
        public void DefaultBindingKeepsViewAndViewModelInStepBothWays()
        {
            var (view, viewModel, set) = Create();
            viewModel.CanGoBack = true;
            set.BindProperty(view, v => v.CanGoBack, vm => vm.CanGoBack);
            // Declaring a binding changes nothing until Apply runs.
            Assert.False(view.CanGoBack);

            // Apply copies the view model's true to the view.
            set.Apply();
            Assert.True(view.CanGoBack);

            viewModel.CanGoBack = false;
            Assert.False(view.CanGoBack);

            // A change on the view side flows back to the view model, which makes the binding
            // two-way.
            view.CanGoBack = true;
            Assert.True(viewModel.CanGoBack);
        }

        [Fact]
        public void OneWayToSourceSendsOnlyWhatTheViewReports()
        {
            var (view, viewModel, set) = Create();
            viewModel.CanGoBack = true;
            set.BindProperty(view, v => v.CanGoBack, vm => vm.CanGoBack, BindingMode.OneWayToSource).Apply();
            // Apply does not overwrite the view model's true with the view's value.
            Assert.True(viewModel.CanGoBack);

            view.CanGoBack = false;
            Assert.False(viewModel.CanGoBack);

            viewModel.CanGoBack = true;
            // Changes in the view model never reach the view in this mode.
            Assert.False(view.CanGoBack);
        }

        [Fact]
        public void ConverterConvertsBothWays()
        {
            var (view, viewModel, set) = Create();
            viewModel.Amount = 1.5m;
            set.BindProperty(view, v => v.AmountText, vm => vm.Amount, BindingMode.TwoWay, new AmountToTextConverter()).Apply();
            // Apply shows the amount through the converter: 1.5 becomes the text "1.5".
            Assert.Equal("1.5", view.AmountText);

            view.AmountText = "2.25";
            Assert.Equal(2.25m, viewModel.Amount);

            viewModel.Amount = null;
            // A null amount becomes an empty string rather than null.
            Assert.Equal(string.Empty, view.AmountText);
        }

        [Fact]
        public void InvertedEqualsConverterWritesItsParameterBackOnlyWhenTheControlIsCleared()
        {
            var (view, viewModel, set) = Create();
            viewModel.Amount = 1.5m;
            set.BindProperty(view, v => v.CanGoBack, vm => vm.Amount, BindingMode.TwoWay, EqualsToBooleanConverter.InvertedInstance, 2m).Apply();
            // 1.5 differs from the parameter 2, so the inverted equality reads true.
            Assert.True(view.CanGoBack);

            view.CanGoBack = true;
            // Setting the control to true writes nothing back, and the amount stays 1.5.
            Assert.Equal(1.5m, viewModel.Amount);
            Assert.True(view.CanGoBack);

            view.CanGoBack = false;
            // Only clearing the control writes the parameter 2 into the amount.
            Assert.Equal(2m, viewModel.Amount);
        }

        [Fact]
        public void ConverterWithoutConvertBackRefusesToConvertBack()
        {
            IValueConverter converter = new ExpressionOnlyConverter();
            // A null string converts to 0 through the null-conditional length.
            Assert.Equal(0, converter.Convert(null, null));
            Assert.Throws<System.NotSupportedException>(() => converter.ConvertBack(1, null));
        }

        [Fact]
        public void PathFollowsReplacedIntermediateObjectsAndNewDataContext()
        {
            var (view, viewModel, set) = Create();
            var oldChild = new ChildViewModel { Name = "a" };
            viewModel.Child = oldChild;
            // The view's setter is bound to the path Child.Name, so it must track both Child and
            // Name.
            set.BindOneWay(view, (v, name) => v.ChildName = name, vm => vm.Child.Name).Apply();
            Assert.Equal("a", view.ChildName);

            viewModel.Child = new ChildViewModel { Name = "b" };
            Assert.Equal("b", view.ChildName);
            oldChild.Name = "stale";
            // After Child is replaced, changes on the old child no longer reach the view.
            Assert.Equal("b", view.ChildName);
            viewModel.Child.Name = "c";
            Assert.Equal("c", view.ChildName);

            // A new data context re-evaluates the whole path against the new view model.
            view.BindingContext.DataContext = new TestViewModel { Child = new ChildViewModel { Name = "d" } };
            Assert.Equal("d", view.ChildName);
        }

        [Fact]
        public void BoundEventRunsCommandOnlyWhenItCanExecute()
        {
            var (view, viewModel, set) = Create();
            var command = new CountingCommand();
            viewModel.CloseCommand = command;
            set.Bind(view).For(nameof(TestView.TouchedOutside)).To(vm => vm.CloseCommand);
            set.Apply();

            // The command starts disabled, so touching outside does not run it.
            view.TouchOutside();
            Assert.Equal(0, command.Executions);

            command.Enabled = true;
            view.TouchOutside();
            // Once the command is enabled, the same event runs it exactly once.
            Assert.Equal(1, command.Executions);
        }

        [Fact]
        public void ViewInteractionRequestReachesTheViewUntilBindingsAreCleared()
        {
            var (view, viewModel, set) = Create();
            set.BindViewInteraction(view, v => v.OnBackPressed(), vm => vm.GoBackInteraction).Apply();

            // A request from the view model calls the view's OnBackPressed.
            viewModel.GoBackInteraction.Request();
            Assert.Equal(1, view.BackPresses);

            view.BindingContext.ClearAllBindings();
            viewModel.GoBackInteraction.Request();
            // After ClearAllBindings, further requests no longer reach the view.
            Assert.Equal(1, view.BackPresses);
        }

        [Fact]
        public void ClearingBindingsNullsMarkedPropertiesAndNullifyOnDisposeTargets()
        {
            var (view, viewModel, set) = Create();
            viewModel.Child = new ChildViewModel { Name = "x" };
            set.BindProperty(view, v => v.Items, vm => vm.Child, BindingMode.OneWay)
               .BindOneWayNullifyOnDispose(view, (v, name) => v.ChildName = name, vm => vm.Child.Name)
               .Apply();
            Assert.Same(viewModel.Child, view.Items);

            // Clearing bindings nulls the one-way Items target and the ChildName set through the
            // nullify-on-dispose binding.
            view.BindingContext.ClearAllBindings();
            Assert.Null(view.Items);
            Assert.Null(view.ChildName);
        }
    }
}
