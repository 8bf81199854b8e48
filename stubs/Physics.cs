// Stand-in for the Unity engine API: 2D bodies and their contacts. There is no physics
// simulation: velocity is only stored, and the program says which objects touch.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        /// <summary>
        /// The other object in the contact.
        /// </summary>
        public GameObject gameObject { get; }
        public ContactPoint2D[] contacts { get; }

        internal Collision2D(GameObject other, Vector2[] points)
        {
            gameObject = other;
            contacts = points.Select(point => new ContactPoint2D { point = point }).ToArray();
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        private readonly List<Collision2D> touching = new List<Collision2D>();
        private readonly List<Collision2D> left = new List<Collision2D>();

        public bool IsTouchingLayers()
        {
            return touching.Count > 0;
        }

        /// <summary>
        /// Starts a contact with the other object at the given points; each frame it lasts, the
        /// body's scripts get OnCollisionStay2D.
        /// </summary>
        public void Touch(GameObject other, params Vector2[] points)
        {
            touching.Add(new Collision2D(other, points));
        }

        /// <summary>
        /// Ends the contacts with the other object; the body's scripts get OnCollisionExit2D in
        /// the next frame.
        /// </summary>
        public void Separate(GameObject other)
        {
            left.AddRange(touching.Where(collision => collision.gameObject == other));
            touching.RemoveAll(collision => collision.gameObject == other);
        }

        internal void SendCollisions()
        {
            foreach (Collision2D collision in left)
            {
                gameObject.SendToBehaviours("OnCollisionExit2D", collision);
            }
            left.Clear();
            foreach (Collision2D collision in touching)
            {
                gameObject.SendToBehaviours("OnCollisionStay2D", collision);
            }
        }
    }
}
