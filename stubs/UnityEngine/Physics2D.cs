// A stand-in for the Unity engine, not Unity: a body that moves by its velocity, and box colliders.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force) => throw new NotImplementedException();
    }

    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }
}
