using System;
using System.Threading;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols.Promises;
using Mobile.Infrastructure.Server.Symbols;

namespace Mobile.Infrastructure.Server.Symbol.Promises
{
	/// <summary>
	/// Loads the base and quote assets of the proto symbol, looks up its category (which gives the
	/// asset class) once the categories are in, then translates the symbol. Fails when either asset cannot be loaded.
	/// </summary>
	public sealed class TranslateSymbolPromise : Promise<SymbolModelPromiseResult>, ITranslateSymbolModelPromise
	{
		[Obsolete("Use async await instead")]
		public TranslateSymbolPromise(ProtoSymbol protoSymbol, CancellationToken cancellationToken, ISymbolTranslator symbolTranslator,
			IAssetRepository assetRepository, ISymbolCategoryRepository symbolCategoryRepository)
			: base(cancellationToken)
		{
			var assetPromises = new[]
			{
				assetRepository.GetAssetByIdAsync(protoSymbol.BaseAssetId, cancellationToken),
				assetRepository.GetAssetByIdAsync(protoSymbol.QuoteAssetId, cancellationToken)
			};

			MultiPromise.CreateFrom(assetPromises, cancellationToken).OnCompleted(assets =>
			{
				if (!assets.Succeed)
				{
					RaiseCompleted(SymbolModelPromiseResult.CreateFailed());
					return;
				}

				// The category list comes with the connection; a symbol asked for before it is in waits for it.
				void Translate()
				{
					var symbolCategory = symbolCategoryRepository.GetById(protoSymbol.SymbolCategoryId);
					var symbol = symbolTranslator.Translate(protoSymbol, symbolCategory?.AssetClass, symbolCategory, assets.Results[0].Asset, assets.Results[1].Asset);
					RaiseCompleted(SymbolModelPromiseResult.CreateSuccess(symbol));
				}

				if (symbolCategoryRepository.IsReady)
				{
					Translate();
					return;
				}

				void OnCategoriesReady()
				{
					if (!symbolCategoryRepository.IsReady)
						return;
					symbolCategoryRepository.IsReadyChanged -= OnCategoriesReady;
					if (!cancellationToken.IsCancellationRequested)
						Translate();
				}

				symbolCategoryRepository.IsReadyChanged += OnCategoriesReady;
			});
		}
	}
}
