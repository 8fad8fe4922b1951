// Stand-in for the Unity engine's components that the game's scripts use: physics bodies and
// colliders, the 2D point test, the camera, sprites, text and sound (sounds print their clip name).
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public float drag;
        public float mass = 1;
        public Vector3 velocity;

        // Unity's default force mode over one fixed step of 0.02 s.
        public void AddForce(Vector3 force)
        {
            velocity = velocity + force * (0.02f / mass);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
        public static implicit operator int(LayerMask mask) { return mask.value; }
    }

    public static class Physics2D
    {
        // Answers the active box collider that holds the point.
        public static RaycastHit2D Raycast(Vector2 point, Vector2 direction, float distance, int layerMask)
        {
            var hit = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider2D>())
                .FirstOrDefault(b => b != null && b.enabled && Mathf.Abs(point.x - b.transform.position.x) <= b.size.x / 2
                    && Mathf.Abs(point.y - b.transform.position.y) <= b.size.y / 2);
            return new RaycastHit2D { collider = hit };
        }
    }

    public class Camera : Behaviour
    {
        public float aspect = 0.5625f;

        public static Camera main
        {
            get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        // The screen maps to the world one to one.
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    // Art is not here: a sprite is a blank placeholder with a name.
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("sound: " + (clip ? clip.name : "(no clip)"));
        }

        public void Stop()
        {
            if (isPlaying) Debug.Log("sound stopped: " + (clip ? clip.name : "(no clip)"));
            isPlaying = false;
        }
    }
}
