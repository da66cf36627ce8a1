// Stand-in for the Unity engine (UnityEngine): plain physics parts with no collision detection;
// the example and the tests send the contact messages themselves.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Impulse
    }

    /// <summary>
    /// Keeps its settings and a velocity that forces change (mass 1); a force wakes it.
    /// </summary>
    public class Rigidbody : Component
    {
        private bool sleeping;
        public bool isKinematic;
        public float drag;
        public float maxAngularVelocity = 7f;
        public Vector3 centerOfMass;
        public Vector3 velocity;
        public Vector3 angularVelocity;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity = velocity + Change(force, mode);
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            angularVelocity = angularVelocity + Change(torque, mode);
        }

        private Vector3 Change(Vector3 amount, ForceMode mode)
        {
            sleeping = false;
            return mode == ForceMode.Impulse ? amount : amount * Time.fixedDeltaTime;
        }

        public void Sleep()
        {
            sleeping = true;
            velocity = Vector3.zero;
            angularVelocity = Vector3.zero;
        }

        public void WakeUp()
        {
            sleeping = false;
        }

        public bool IsSleeping()
        {
            return sleeping;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; private set; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }
}
