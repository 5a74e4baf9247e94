// Stand-in for UnityEngine.EventSystems.IEventSystemHandler: the marker of every input handler.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
