using System.Diagnostics.CodeAnalysis;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server;

/// <summary>
///  Содержит методы расширений <see cref="OperationResultArgs"/>.
/// </summary>
public static class OperationResultArgsExtensions
{
  /// <summary>
  /// Пытается извлечь объект типа <typeparamref name="T"/> из <paramref name="args"/>.
  /// </summary>
  /// <param name="args"><see cref="OperationResultArgs"/></param>
  /// <param name="response">Извлечённый объект.</param>
  /// <typeparam name="T">Тип объекта.</typeparam>
  public static bool TryGetResponse<T>(this OperationResultArgs args, [NotNullWhen(true)] out T? response) where T : class
  {
    // Null when the response is missing or of another type.
    response = args.Response as T;
    // False when the operation failed, even if the response has the right type. In that case
    // response can still be non-null.
    return args.Succeed && response != null;
  }
}
