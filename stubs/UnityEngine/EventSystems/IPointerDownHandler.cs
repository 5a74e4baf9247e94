// Stand-in for UnityEngine.EventSystems.IPointerDownHandler: the player's input calls OnPointerDown.
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
