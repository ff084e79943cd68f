namespace Core.Binding.Converters
{
    public static class BindingConstant
    {
        /// <summary>
        /// Returned by a converter's ConvertBack to leave the source unchanged.
        /// </summary>
        public static readonly object DoNothing = new object();
    }
}
