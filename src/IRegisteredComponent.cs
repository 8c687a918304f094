using System;

/// <summary>
/// A component that can be accessed through a given API. Often a platform
/// dependent component whose functionality does not differ enough to warrant
/// a unique interface.
/// </summary>
public interface IRegisteredComponent
{
    /// <summary>
    /// Returns the base class type this component is registered under.
    /// </summary>
    Type GetRegisteredComponentBaseClassType();
}
