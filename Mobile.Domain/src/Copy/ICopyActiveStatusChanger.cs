/*
 * Exposes a read-write IsActive flag for copying.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using System;

namespace Mobile.Domain.Copy
{
    public interface ICopyActiveStatusChanger
    {
        bool IsActive { get; set; }
    }
}
