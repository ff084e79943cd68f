/*
 * Creates an indicator from its CLR type and named parameter values, and sets a named property on
 * an object.
 */
using System;
using System.Collections.Generic;

namespace Mobile.AlgoModel.Metadata
{
    public interface IAlgoActivator
    {
        Mobile.Indicators.Interfaces.Indicator CreateIndicator(Type clrType, Dictionary<string, object> parameterValues);

        void SetProperty(object instance, string propertyName, object value);
    }
}
