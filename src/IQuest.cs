/// <summary>
/// Quest contract with a read-only integer id and two status checks: rewarded and finished.
/// </summary>
public interface IQuest
{
    int id { get; }
    bool isRewarded();
    bool isFinished();
}
