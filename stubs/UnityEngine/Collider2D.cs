// Stand-in for UnityEngine.Collider2D: a trigger rectangle (a UI object's sizeDelta) for OnTriggerEnter2D/Exit2D.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Collider2D()
        {
            PhysicsWorld.Add(this);
        }

        // The rectangle in world x/y: the RectTransform's size, scaled, centred on the position.
        internal void GetBounds(out Vector2 min, out Vector2 max)
        {
            Transform t = transform;
            Vector2 size = t is RectTransform rect ? rect.sizeDelta : new Vector2(1f, 1f);
            Vector3 scale = t.lossyScale;
            Vector2 half = new Vector2(Mathf.Abs(size.x * scale.x) * 0.5f, Mathf.Abs(size.y * scale.y) * 0.5f);
            Vector3 p = t.position;
            min = new Vector2(p.x - half.x, p.y - half.y);
            max = new Vector2(p.x + half.x, p.y + half.y);
        }
    }
}
