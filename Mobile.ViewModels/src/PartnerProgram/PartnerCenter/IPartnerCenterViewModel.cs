/*
 * Declares what the partner center page exposes to its users: one read-only title, and disposal
 * through IDisposable. Whoever creates an implementer is therefore responsible for disposing it.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection;
using Mobile.Domain.Localization;
using Mobile.Domain.Partner;
using Mobile.Domain.Repositories;
using Mobile.Domain.Transactions;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation.Registry;
using Mobile.ViewModels.Validation;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    /// <summary>
    /// Extending IDisposable lets an owner release the view model through this interface alone.
    /// </summary>
    public interface IPartnerCenterViewModel : IDisposable
    {
        /// <summary>
        /// Read-only here; when its value changes is up to the implementer.
        /// </summary>
        string Title { get; }
    }
}
