/*
 * Keeps one reference-counted target per symbol alias, built through the target factory and
 * announced with TargetCreated. GetOrCreate hands out the counter's handle for an alias. Update
 * forwards incoming data only to targets the counter already holds.
 */
namespace Mobile.Infrastructure.Trading.Signals.Bbsp
{
    using System;
    using System.Collections.Generic;
    using Core.Container.Attributes;
    using Core.Tools.Extensions;
    using Mobile.Domain.ReferenceCounter;
    using Mobile.Domain.Trading.Signals.Bbsp;

    /// <summary>
    /// BBSpread targets storage.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IBbspTargetStorage))]
    public class BbspTargetStorage : IBbspTargetStorage
    {
        #region Instance Fields

        private readonly IBbspTargetFactory _bbspTargetFactory;
        private readonly IReferenceCounter<string, IBbspTarget> _referenceCounter;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BbspTargetStorage"/> class.
        /// </summary>
        /// <param name="referenceCounterFactory">Reference counter factory.</param>
        /// <param name="bbspTargetFactory">BBSProgressive target factory.</param>
        public BbspTargetStorage(
            IReferenceCounterFactory referenceCounterFactory,
            IBbspTargetFactory bbspTargetFactory)
        {
            _bbspTargetFactory = bbspTargetFactory;
            // The counter is given CreateTarget as its way to build a value for a key it does not
            // hold, so targets it builds are announced through TargetCreated.
            _referenceCounter = referenceCounterFactory.Create<string, IBbspTarget>(CreateTarget);
        }

        #endregion

        #region IBbspTargetManager Members

        /// <inheritdoc />
        public IReadOnlyCollection<string> SymbolAliases => _referenceCounter.Keys;

        /// <inheritdoc />
        public IRW<IBbspTarget> GetOrCreate(string symbolAlias)
        {
            return _referenceCounter.GetOrCreate(symbolAlias);
        }

        /// <inheritdoc />
        public event Action<IBbspTarget> TargetCreated;

        /// <inheritdoc />
        public void Update(IReadOnlyCollection<IBbspTargetData> bbspTargetDatas)
        {
            foreach (var bbspTargetData in bbspTargetDatas)
            {
                // Data for an alias with no existing target is dropped, and no target is created
                // here.
                var target = _referenceCounter.TryGetExistingValue(bbspTargetData.SymbolAlias);
                target?.Update(bbspTargetData);
            }
        }

        #endregion

        #region Methods

        private IBbspTarget CreateTarget(string symbolAlias)
        {
            var target = _bbspTargetFactory.Create(symbolAlias);
            // Raised before the target goes back to the counter, so handlers see the new target
            // before any GetOrCreate caller receives its handle.
            TargetCreated.Raise(target);
            return target;
        }

        #endregion
    }
}
