/// <summary>
/// A parameterless, void callback type, matching the same method shape as VoidDelegate.
/// </summary>
public delegate void VoidReset();
