// Stand-in for Unibill's UnibillState (how initialisation ended).
public enum UnibillState
{
    SUCCESS,
    SUCCESS_WITH_ERRORS,
    CRITICAL_ERROR,
}
