// Stand-in for UnityEngine.EventSystems.PointerEventData: the pointer the player fills in for each handler call.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        // Screen point in pixels, origin bottom left.
        public Vector2 position { get; set; }

        // The camera of the pressed object's canvas; null for a screen-space overlay canvas.
        public Camera pressEventCamera { get; set; }
    }
}
