// Stand-in for UnityEngine.Collider2D: the other party of OnTriggerEnter2D/Exit2D.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }
}
