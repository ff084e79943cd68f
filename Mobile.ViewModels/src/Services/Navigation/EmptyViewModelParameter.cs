/*
 * Declares a parameter class with no members; its instances carry no data.
 */
namespace Mobile.ViewModels.Services.Navigation
{
    public class EmptyViewModelParameter
    {
    }
}
