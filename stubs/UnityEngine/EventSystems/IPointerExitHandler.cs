// Stand-in for UnityEngine.EventSystems.IPointerExitHandler: the player's input calls OnPointerExit.
namespace UnityEngine.EventSystems
{
    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
