namespace Core.Binding.Converters
{
    public interface IValueConverter
    {
        /// <summary>
        /// From the view model's value to the view's value.
        /// </summary>
        object Convert(object value, object parameter);

        /// <summary>
        /// From the view's value back to the view model's value.
        /// </summary>
        object ConvertBack(object value, object parameter);
    }
}
