namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>
    /// One leverage choice; shown as "1:100" for 100.
    /// </summary>
    public class LeverageViewModel
    {
        public LeverageViewModel(long value)
        {
            Value = value;
        }

        public long Value { get; }

        public override string ToString()
        {
            return $"1:{Value}";
        }
    }
}
