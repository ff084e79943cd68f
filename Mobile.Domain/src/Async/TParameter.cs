/*
 * An empty class; inside generic types, a type parameter named TParameter shadows it.
 */
using System;

namespace Mobile.Domain.Async
{
    public class TParameter
    {
    }
}
