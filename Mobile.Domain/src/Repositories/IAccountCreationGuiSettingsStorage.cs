/*
 * An interface that declares no members for its implementers to satisfy.
 */
using System;

namespace Mobile.Domain.Repositories
{
    public interface IAccountCreationGuiSettingsStorage
    {
    }
}
