/// <summary>
/// A view that opens on the Forward layer (popups above the normal views).
/// </summary>
public interface IForward
{
}
