/// <summary>
/// A callback that takes one bool and returns nothing.
/// </summary>
public delegate void BoolDelegate(bool value);
