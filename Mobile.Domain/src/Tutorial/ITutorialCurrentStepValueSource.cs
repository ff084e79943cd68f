/*
 * Marker interface giving its own type to a value source whose value is an ITutorialState; it
 * declares nothing beyond IValueSource.
 */
using Core.Container.Attributes;
using Core.GuiSettings.Model.AccountCreation;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Parameters;
using Mobile.Domain.Repositories;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Domain.Tutorial
{
    public interface ITutorialCurrentStepValueSource : IValueSource<ITutorialState>
    {
    }
}
