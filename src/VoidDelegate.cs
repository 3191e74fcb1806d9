/// <summary>
/// A callback with no parameters and no return value; any parameterless void method fits it.
/// </summary>
public delegate void VoidDelegate();
