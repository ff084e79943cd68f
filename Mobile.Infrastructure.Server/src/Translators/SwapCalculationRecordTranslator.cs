/*
 * Implements ISwapCalculationRecordTranslator without any members of its own, so it holds no
 * state.
 */
namespace Mobile.Infrastructure.Server.Translators
{
    public class SwapCalculationRecordTranslator : ISwapCalculationRecordTranslator
    {
    }
}
