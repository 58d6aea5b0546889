// Plain stand-ins for Unity's audio, cameras and textures. Nothing is heard or drawn:
// AudioSource.Play and Camera.Render write one Debug.Log line saying what they would play or draw.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public void Play()
        {
            Debug.Log("AudioSource plays " + clip.name + " at volume " + volume);
        }

        /// <summary>
        /// Does nothing in this stub, whereas Unity stops the playing clip.
        /// </summary>
        public void Stop() { }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }

        /// <summary>
        /// Always returns true without allocating anything, unlike Unity, which creates the actual
        /// render target.
        /// </summary>
        public bool Create() { return true; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        public void Render()
        {
            Debug.Log("Camera " + gameObject.name + " renders " + FindObjectsOfType<Transform>().Length + " objects into " + (targetTexture == null ? "the screen" : targetTexture.width + "x" + targetTexture.height + " texture"));
        }
    }
}
