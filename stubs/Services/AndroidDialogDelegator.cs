// Stands in for the device's native dialog bridge (Android system dialogs): shows nothing here.
public class AndroidDialogDelegator {
    private static AndroidDialogDelegator _inst;

    public static AndroidDialogDelegator getInst() {
        if (_inst == null) {
            _inst = new AndroidDialogDelegator();
        }
        return _inst;
    }
}
