// Stand-in for UnityEngine.EventSystems.IPointerClickHandler: the player's input calls OnPointerClick.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
