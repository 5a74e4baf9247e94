// Stand-in for UnityEngine.Animator: nothing animates; keeps the speed.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1f;

        public void SetTrigger(string name)
        {
        }
    }
}
