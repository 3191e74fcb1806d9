// Stands in for Unity's UnityEngine.UI.SpriteState: the sprites of a Selectable's sprite-swap states.
namespace UnityEngine.UI
{
    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
    }
}
