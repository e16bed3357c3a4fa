// Plain stand-in for the Unity engine: sprites, colliders and sound. Art is a blank placeholder
// (a sprite is its name) and a sound that plays is printed.
namespace UnityEngine {
    public class Sprite {
        public string name;
    }

    public class Material {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
        public Material material = new Material();
    }

    public class Collider2D : Behaviour {
        public float radius;
    }

    public class Collision2D {
    }

    public class AudioSource : Behaviour {
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            if (!mute) System.Console.WriteLine("(sound " + gameObject.name + ")");
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
