/*
 * Loading view whose constructor and mask-click handler do nothing.
 */
using UnityEngine;

public class UILoading : BaseUILoadingView, IForward, IModalless {

    public UILoading() {

    }

    public void onMaskClick() {
        
    }
}
