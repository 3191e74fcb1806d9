/// <summary>
/// Paired parameterless, void callbacks, onAppear and onDisappear, that each implementer must
/// supply.
/// </summary>
public interface IUniqueLayer
{
	void onAppear();

	void onDisappear();
}
