/// <summary>
/// A loading view whose mask-click handler is empty, so clicking the mask does nothing.
/// </summary>
public class UIShowLoading : BaseUILoadingView, IForward, IModalless {

	public void onMaskClick() {

	}

}
