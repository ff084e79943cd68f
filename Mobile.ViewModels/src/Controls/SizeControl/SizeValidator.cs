/*
 * Turns a size value and its constraints into a localized error message, or null when the value is
 * valid. It checks emptiness, then range, then step, in that order, so only the first failure is
 * reported.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using System;

namespace Mobile.ViewModels.Controls.SizeControl
{
  [Export(typeof(ISizeValidator))]
  public sealed class SizeValidator : ISizeValidator
  {
    /// <summary>
    ///   Validates the size.
    /// </summary>
    /// <param name="value">Size to validate.</param>
    /// <param name="constraints">Constraints the size is validated against.</param>
    /// <returns>An error message if the value is invalid; null otherwise.</returns>
    public string Validate(decimal? value, ISizeConstraints constraints)
    {
      if(value == null)
      {
        return MobileStrings.TheValueShouldNotBeEmpty;
      }

      // Without constraints, only positivity is checked.
      if(constraints == null)
      {
        return value <= 0 ? MobileStrings.TheValueShouldBeGreaterThanZero : null;
      }

      if(value < constraints.Min)
      {
        return string.Format(MobileStrings.TheMinimumValueIs_0, constraints.Min);
      }

      if(value > constraints.Max)
      {
        return string.Format(MobileStrings.TheMaximumValueIs_0, constraints.Max);
      }

      // A zero Step would make the decimal remainder below throw DivideByZeroException. Instead,
      // the constraints are logged with the stack trace and the value is accepted.
      if(constraints.Step == 0)
      {
        var logger = LoggerFactory.GetClassLogger(nameof(SizeValidator));
        logger.Info(Environment.StackTrace);
        logger.Info(string.Format("constraints: {0} {1} {2}", constraints.Min, constraints.Max, constraints.Step));
        logger.DevError("divide by zero is not expected here");
        return null;
      }

      // Example: with Min 1000, Max 100000 and Step 1000, the value 1500 passes the range checks
      // but leaves remainder 500, giving the multiple-of message.
      if(value % constraints.Step != 0)
      {
        return string.Format(MobileStrings.TheValueShouldBeAMultipleOf_0, constraints.Step);
      }

      return null;
    }
  }
}
