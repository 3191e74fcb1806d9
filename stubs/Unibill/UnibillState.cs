// Stand-in for Unibill's UnibillState (how initialisation ended).
public enum UnibillState
{
    SUCCESS,
    CRITICAL_ERROR,
}
