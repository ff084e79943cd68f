using System;

namespace Mobile.Domain.Copy.Roi
{
    public class Roi
    {
    }
}
