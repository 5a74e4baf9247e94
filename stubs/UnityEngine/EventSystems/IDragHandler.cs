// Stand-in for UnityEngine.EventSystems.IDragHandler: the player's input calls OnDrag.
namespace UnityEngine.EventSystems
{
    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
