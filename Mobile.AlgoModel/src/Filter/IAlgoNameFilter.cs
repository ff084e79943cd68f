/*
 * Contract for deciding whether a name matches a given pattern string.
 */
namespace Mobile.AlgoModel.Filter
{
    public interface IAlgoNameFilter
    {
        bool Matches(string pattern, string name);
    }
}
