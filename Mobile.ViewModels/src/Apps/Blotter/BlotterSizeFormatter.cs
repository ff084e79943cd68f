/*
 * Turns a blotter size into display text. A contract-for-difference size becomes its volume plus
 * the translated measurement unit. A spread-betting size becomes its stake plus the lower-cased
 * stakes label. Any other size type throws InvalidOperationException.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.Blotter
{
  [Export(
    InstanceKind.Single,
    typeof(IBlotterSizeFormatter))]
  public class BlotterSizeFormatter : IBlotterSizeFormatter
  {
    public string FormatAsQuantityString(IBlotterSize blotterSize)
    {
      var contractForDifferenceBlotterSize = blotterSize as ContractForDifferenceBlotterSize;
      if (contractForDifferenceBlotterSize != null)
      {
        // The no-break space keeps the volume and its unit on one line.
        return $"{contractForDifferenceBlotterSize.Volume}\u00A0{SymbolNameTranslator.Translate(contractForDifferenceBlotterSize.MeasurementUnits, true)}";
      }

      var spreadBettingSize = blotterSize as SpreadBettingBlotterSize;
      if (spreadBettingSize != null)
      {
        return $"{spreadBettingSize.Stake} {MobileStrings.Stakes.ToLower()}";
      }

      throw new InvalidOperationException("This line should be unachievable");
    }
  }
}
