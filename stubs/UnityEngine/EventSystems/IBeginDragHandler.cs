// Stand-in for UnityEngine.EventSystems.IBeginDragHandler: the player's input calls OnBeginDrag.
namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }
}
