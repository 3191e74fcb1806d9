// Stands in for Unity's UnityEngine.UI.Scrollbar: only looked up by the game.
namespace UnityEngine.UI
{
    public class Scrollbar : Selectable { }
}
