/// <summary>
/// Requires a single parameterless, void onMaskClick callback from each implementer.
/// </summary>
public interface IModalless
{
	void onMaskClick();
}
