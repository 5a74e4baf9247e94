// Stand-in for UnityEngine.Animator: nothing animates; keeps the speed and the last trigger set.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1f;

        // Stand-in only: the name given to the last SetTrigger, for tests to read.
        public string lastTrigger { get; private set; }

        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }
    }
}
