/*
 * Fluent builder for a LandingPage: the constructor assigns a new Id, the creator and a UTC
 * creation time, WithComponent builds each component and appends it, and Build gathers every
 * component's required variables into the page before optionally validating.
 */
using System;

namespace Evvovel.Core.Data.Shared;

public class LandingPageBuilder
{
    private LandingPage _landingPage = new LandingPage();

    public LandingPageBuilder(Guid createdBy)
    {
        _landingPage.Id = Guid.NewGuid();
        _landingPage.CreatedBy = createdBy;
        _landingPage.Created = DateTime.UtcNow;
    }

    public LandingPageBuilder WithComponent(ILandingPageComponentBuilder component)
    {
        // The component is built with validate false, so its own rules are not checked here.
        _landingPage.Components.Add(component.Build(false));
        return this;
    }

    public LandingPage Build(bool validate = true)
    {
        // Each call appends again, so a second Build duplicates RequiredVariables entries.
        foreach (var component in _landingPage.Components)
        {
            if (component.RequiredVariables.Count > 0)
            {
                _landingPage.RequiredVariables.AddRange(component.RequiredVariables);
            }
        }

        if (validate)
        {
            ValidatorAttribute.Validate(_landingPage, true);
        }

        return _landingPage;
    }

    public LandingPageBuilder WithTitle(string title)
    {
        _landingPage.Title = title;
        return this;
    }

    public LandingPageBuilder WithVersion(int version)
    {
        _landingPage.Version = version;
        return this;
    }

    public LandingPageBuilder WithLandingPageId(Guid landingPageId)
    {
        // Replaces the Id generated in the constructor.
        _landingPage.Id = landingPageId;
        return this;
    }
}
