/*
 * Builds indicator objects by reflection and assigns their user parameters by property name.
 * CreateIndicator instantiates the given CLR type with its parameterless constructor, then passes
 * each dictionary entry to SetProperty. SetProperty resolves the public property, accepts private
 * setters too, and turns a missing property, missing setter or value-conversion failure into an
 * exception. A missing setter first logs a dump of the type's properties.
 */
using System.Reflection;
using System.Text;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.AlgoModel.Extensions;
using Mobile.Indicators.Interfaces;

namespace Mobile.AlgoModel.Metadata;

using Indicator = Mobile.Indicators.Interfaces.Indicator;

[Export(typeof(IAlgoActivator))]
public class MobileAlgoActivator : IAlgoActivator
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MobileAlgoActivator");

    public Indicator CreateIndicator([NotNull] Type clrType, [NotNull] Dictionary<string, object> parameterValues)
    {
        // The cast throws InvalidCastException if clrType does not derive from Indicator.
        var indicator = (Indicator)Activator.CreateInstance(clrType);
        // Entries are applied in dictionary enumeration order. If one fails, the exception
        // propagates and the partly initialised instance is discarded.
        InitializeUserParameters(indicator, parameterValues);
        
        return indicator;
    }

    public void SetProperty([NotNull] object instance, [NotNull] string propertyName, [CanBeNull] object value)
    {
        // Only public properties are found by name, so a key naming a non-public property is
        // rejected below.
        PropertyInfo property = instance.GetType().GetProperty(propertyName);
        if (property == null)
        {
            throw new ArgumentException("Parameter values does not complain with metadata");
        }
        
        // Passing true also returns non-public setters, so properties with private or init setters
        // can still be assigned.
        MethodInfo setter = property.GetSetMethod(true);
        if (setter == null)
        {
            Type type = instance.GetType();
            // Before throwing, this lists every public property with its accessor availability and
            // attributes to help diagnose the mismatch.
            StringBuilder stringBuilder = new();
            stringBuilder.AppendLine("Type: " + type.FullName + " has no setter for property " + property.Name);
            stringBuilder.AppendLine("Properties:");
            foreach (PropertyInfo propertyInfo in type.GetProperties())
            {
                stringBuilder.AppendLine(propertyInfo.Name);
                stringBuilder.AppendLine($"Has setter: {propertyInfo.GetSetMethod(true) != null}");
                stringBuilder.AppendLine($"Has getter: {propertyInfo.GetGetMethod(true) != null}");
                stringBuilder.AppendLine($"Attributes: {propertyInfo.Attributes}");
            }

            _logger.Info(stringBuilder.ToString());
            throw new InvalidOperationException($"Property {type.FullName}.{property} has no setter");
        }

        try
        {
            // may throw ArgumentException - on conversion error
            setter.Invoke(instance, new[] { value });
        }
        catch (ArgumentException argumentException)
        {
            // The ArgumentException is kept as the inner exception of the activation exception
            // that the extension method builds.
            var exception = $"Can not set {value} as a value for \"{propertyName}\" parameter".CreateAlgoActivationException(argumentException);
            throw exception;
        }
    }

    private void InitializeUserParameters(object algo, Dictionary<string, object> parameterValues)
    {
        foreach (KeyValuePair<string,object> pair in parameterValues)
        {
            var propetyName = pair.Key;
            var value = pair.Value;
            
            SetProperty(algo, propetyName, value);
        }
    }
}
