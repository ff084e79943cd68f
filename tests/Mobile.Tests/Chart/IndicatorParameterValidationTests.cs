/*
 * Checks that IntegerParameterViewModelValidator accepts integers inside an inclusive
 * minimum-to-maximum range and reports exactly one error outside it. The parameter it validates is
 * a DispatchProxy built by Create. Create stores the value and bounds in fields, and the interface
 * getters the validator reads hand them back.
 */
using System.Reflection;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Settings;
using Xunit;

namespace Mobile.Tests.Chart
{
    public class IndicatorParameterValidationTests
    {
        /// <summary>Answers only the members the validator reads.</summary>
        public class Parameter : DispatchProxy
        {
            public int Value;
            public int? Min;
            public int? Max;

            /// <summary>
            /// Dispatches on the accessor name. Any other interface member answers null, so the
            /// proxy only serves a validator that reads no more than Value, MinValue, MaxValue and
            /// Name.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                switch (targetMethod.Name)
                {
                    case "get_Value": return Value;
                    case "get_MinValue": return Min;
                    case "get_MaxValue": return Max;
                    case "get_Name": return "Period";
                    default: return null;
                }
            }
        }

        private static INumberParameterViewModel<int> Create(int value, int? min, int? max)
        {
            var parameter = DispatchProxy.Create<INumberParameterViewModel<int>, Parameter>();
            // The object DispatchProxy.Create returns is both the interface and a Parameter, so
            // this cast reaches the fields that Invoke reads.
            var proxy = (Parameter)(object)parameter;
            proxy.Value = value;
            proxy.Min = min;
            proxy.Max = max;
            return parameter;
        }

        [Fact]
        public void Values_within_the_bounds_pass_including_the_bounds()
        {
            var validator = new IntegerParameterViewModelValidator();

            // Both ends count as inside: with bounds 1..200, the values 1 and 200 each give no
            // errors.
            Assert.Empty(validator.GetErrors(Create(1, 1, 200)));
            Assert.Empty(validator.GetErrors(Create(200, 1, 200)));
        }

        [Fact]
        public void Values_outside_the_bounds_are_rejected_on_the_value()
        {
            var validator = new IntegerParameterViewModelValidator();

            var errors = validator.GetErrors(Create(0, 1, 200));

            // One below the minimum (0) and one above the maximum (201) each give exactly one
            // error.
            Assert.Single(errors);
            Assert.Single(validator.GetErrors(Create(201, 1, 200)));
        }
    }
}
