/*
 * Declares random numbers within inclusive bounds for int, long and decimal, plus a parameterless
 * long overload.
 */
namespace Core.Tools.Random
{
    public interface IRandomNumbersService
    {
        int GetNumberInclusive(int from, int to);
        long GetNumberInclusive(long from, long to);
        decimal GetNumberInclusive(decimal from, decimal to);
        long GetNumberInclusive();
    }
}
