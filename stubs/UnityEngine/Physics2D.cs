// A stand-in for the Unity engine, not Unity: a body that moves by its velocity, and box colliders
// whose overlaps the player loop turns into trigger messages.
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's, this body has no gravity or mass.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
    }

    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D other)
        {
            Vector3 p = transform.position, q = other.transform.position;
            return System.Math.Abs(p.x - q.x) < (size.x + other.size.x) / 2 && System.Math.Abs(p.y - q.y) < (size.y + other.size.y) / 2;
        }
    }
}
