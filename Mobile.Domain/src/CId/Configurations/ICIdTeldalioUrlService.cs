/*
 * Interface with no members of its own.
 */
using System;

namespace Mobile.Domain.CId.Configurations
{
    public interface ICIdTeldalioUrlService
    {
    }
}
