// Stands in for Unity's UnityEngine.EventSystems.EventTrigger: only named by the game (a using alias).
namespace UnityEngine.EventSystems
{
    public class EventTrigger : MonoBehaviour { }
}
