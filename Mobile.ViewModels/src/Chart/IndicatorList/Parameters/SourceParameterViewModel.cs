/*
 * Lets the user pick one of four fixed names (Open, High, Low, Close) for an indicator parameter.
 * The chosen name lives in a thread-safe field. Setting Value, whether from binding or from the
 * picker result, triggers the change callback. That callback sends the new name to the main-thread
 * indicator service under the parameter's JSON property name.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    public class SourceParameterViewModel : ViewModel, INamedParameterViewModel
    {
        private readonly string _instanceId;
        private readonly string _jsonPropertyName;
        private readonly IMainThreadIndicatorService _mainThreadIndicatorService;
        private readonly IMobileThreadSafeField<string> _value;

        public SourceParameterViewModel(string instanceId, IParameterMetadata parameter, object value,
            IMainThreadIndicatorService mainThreadIndicatorService, IPickerNavigationCommandFactory pickerNavigationCommandFactory)
        {
            _instanceId = instanceId;
            _mainThreadIndicatorService = mainThreadIndicatorService;
            // The incoming value is cast to string, so it must be a string or null.
            _value = MobileThreadSafeFields.CreateMutable(this, (string) value, OnValueChanged);
            Sources = GetAllSourceNames();
            _jsonPropertyName = parameter.JsonPropertyName;
            Name = parameter.PropertyName;
            FriendlyName = parameter.FriendlyName;

            // The picker reads its title, options and current selection through delegates at the
            // time it is used. It writes the user's choice back through the Value setter, which in
            // turn triggers the service update.
            SelectValueCommand = pickerNavigationCommandFactory.Create(result => { Value = result; }, () => Name, () => Sources, () => Value);
        }

        public string FriendlyName { get; }

        public string Value
        {
            get => _value.Get();
            [UsedImplicitly] set => _value.Set(value, nameof(Value));
        }

        public IEnumerable<string> Sources { get; }
        public Core.Binding.Core.IMobileCommand SelectValueCommand { get; }
        public string Name { get; }

        private static IEnumerable<string> GetAllSourceNames() => new[] {"Open", "High", "Low", "Close"};

        private void OnValueChanged(string latestValue)
        {
            _mainThreadIndicatorService.UpdateParameterValue(_instanceId, _jsonPropertyName, latestValue);
        }

        public void Dispose()
        {
            ((IDisposable) SelectValueCommand).Dispose();
            _value.Dispose();
        }
    }
}
