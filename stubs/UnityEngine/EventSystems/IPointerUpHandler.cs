// Stand-in for UnityEngine.EventSystems.IPointerUpHandler: the player's input calls OnPointerUp.
namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
