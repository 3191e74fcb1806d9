/// <summary>
/// Pairs an event id with an optional parameter; isMatch needs equal ids and, unless the stored
/// parameter is null, equal parameters.
/// </summary>
public class TutorialTrigger
{
    public TutorialTrigger(int triggerId, string param)
    {
        this.triggerId = triggerId;
        this.param = param;
    }
    public int triggerId { get; private set; }
    public string param { get; private set; }
    public bool isMatch(int triggerId, string param)
    {
        return this.triggerId == triggerId && (this.param == null || this.param == param);
    }
}
