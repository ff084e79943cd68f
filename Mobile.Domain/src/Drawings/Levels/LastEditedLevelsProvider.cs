using System;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.Domain.Drawings.FibonacciArc.Levels;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.Domain.Drawings.FibonacciExpansion.Levels;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.Domain.Drawings.FibonacciTimezones.Levels;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.Pitchfork.Levels;

namespace Mobile.Domain.Drawings.Levels
{
    /// <summary>
    /// The stored last edited levels of the drawing's kind (a pitchfork by its variant); null for a kind
    /// without stored levels.
    /// </summary>
    public class LastEditedLevelsProvider : ILastEditedLevelsProvider
    {
        private readonly Lazy<ILastEditedFibonacciLevels> _fibonacciLevels;
        private readonly Lazy<ILastEditedFibonacciArcLevels> _fibonacciArcLevels;
        private readonly Lazy<ILastEditedFibonacciExpansionLevels> _fibonacciExpansionLevels;
        private readonly Lazy<ILastEditedFibonacciTimezonesLevels> _fibonacciTimezonesLevels;
        private readonly Lazy<ILastEditedPitchforkAndrewsLevels> _pitchforkAndrewsLevels;
        private readonly Lazy<ILastEditedPitchforkSchiffLevels> _pitchforkSchiffLevels;
        private readonly Lazy<ILastEditedPitchforkModifiedSchiffLevels> _pitchforkModifiedSchiffLevels;

        public LastEditedLevelsProvider(Lazy<ILastEditedFibonacciLevels> fibonacciLevels, Lazy<ILastEditedFibonacciArcLevels> fibonacciArcLevels,
            Lazy<ILastEditedFibonacciExpansionLevels> fibonacciExpansionLevels, Lazy<ILastEditedFibonacciTimezonesLevels> fibonacciTimezonesLevels,
            Lazy<ILastEditedPitchforkAndrewsLevels> pitchforkAndrewsLevels, Lazy<ILastEditedPitchforkSchiffLevels> pitchforkSchiffLevels,
            Lazy<ILastEditedPitchforkModifiedSchiffLevels> pitchforkModifiedSchiffLevels)
        {
            _fibonacciLevels = fibonacciLevels;
            _fibonacciArcLevels = fibonacciArcLevels;
            _fibonacciExpansionLevels = fibonacciExpansionLevels;
            _fibonacciTimezonesLevels = fibonacciTimezonesLevels;
            _pitchforkAndrewsLevels = pitchforkAndrewsLevels;
            _pitchforkSchiffLevels = pitchforkSchiffLevels;
            _pitchforkModifiedSchiffLevels = pitchforkModifiedSchiffLevels;
        }

        public ILastEditedLevels GetLevels(IDrawingWithLevels drawingWithLevels)
        {
            switch (drawingWithLevels)
            {
                case IMainThreadFibonacciRetracement _:
                    return _fibonacciLevels.Value;
                case IMainThreadFibonacciArc _:
                    return _fibonacciArcLevels.Value;
                case IMainThreadFibonacciExpansion _:
                    return _fibonacciExpansionLevels.Value;
                case IMainThreadFibonacciTimezones _:
                    return _fibonacciTimezonesLevels.Value;
                case IMainThreadPitchfork pitchfork:
                    switch (pitchfork.PitchforkType)
                    {
                        case PitchforkType.Schiff:
                            return _pitchforkSchiffLevels.Value;
                        case PitchforkType.ModifiedSchiff:
                            return _pitchforkModifiedSchiffLevels.Value;
                        default:
                            return _pitchforkAndrewsLevels.Value;
                    }
                default:
                    return null;
            }
        }
    }
}
