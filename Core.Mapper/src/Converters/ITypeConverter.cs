namespace Core.Mapper.Converters
{
    /// <summary>
    /// Changes a member's value into the form it is stored in, and a stored value back.
    /// </summary>
    public interface ITypeConverter
    {
        object ConvertToStorage(object value);

        object ConvertFromStorage(object value);
    }
}
