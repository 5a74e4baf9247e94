// Stand-in for UnityEngine.EventSystems.IEndDragHandler: the player's input calls OnEndDrag.
namespace UnityEngine.EventSystems
{
    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
