/*
 * Represents a symbol by name whose info and subscription state are filled in later by the info
 * and subscription controllers. PipSize and Digits are read through Info. ToString returns an
 * empty string when Name is null.
 */
using Mobile.Indicators.SymbolsAPI;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    /// <inheritdoc cref="ISmallSymbol"/>
    public class SmallSymbol : ISmallSymbol
    {
        #region Constructor

        public SmallSymbol(string symbolName)
        {
            Name = symbolName;
        }

        #endregion

        #region Implementation of ISmallSymbol

        public string Name { get; }
        /// <summary>
        /// Info is null until the info controller assigns it. Reading PipSize or Digits before then
        /// throws NullReferenceException.
        /// </summary>
        public double PipSize => Info.PipSize;
        public int Digits => Info.Digits;
        public SymbolInfo Info { get; set; }
        public bool IsSubscribed { get; set; }

        #endregion

        #region Overrides of Object

        public override string ToString()
        {
            return Name ?? "";
        }

        #endregion
    }
}
