// Stand-in for Unity's sprites, audio, renderer and camera device: no picture or sound is made.
// Each change that a player would see or hear is printed instead, as the screen and speaker would
// show it. The camera stand-in has one device.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public static class AudioListener
    {
        static float level = 1f;

        public static float volume
        {
            get { return level; }
            set { Engine.Change (ref level, value, "volume: " + value); }
        }
    }

    /// <summary>
    /// Plays its clip for the clip's length, or on and on when it loops.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        bool playing;
        bool muted;
        float time;

        public bool isPlaying
        {
            get { return playing; }
        }

        public bool mute
        {
            get { return muted; }
            set { Engine.Change (ref muted, value, (value ? "muted: " : "unmuted: ") + gameObject.name); }
        }

        public void Play()
        {
            playing = true;
            time = 0f;
            Engine.Print ("sound plays: " + clip.name);
        }

        public void Stop()
        {
            if (playing)
            {
                Engine.Print ("sound stops: " + clip.name);
            }
            playing = false;
        }

        internal void Advance(float seconds)
        {
            time += seconds;
            if (playing && !loop && time >= clip.length)
            {
                playing = false;
                Engine.Print ("sound ends: " + clip.name);
            }
        }
    }

    public class Texture : Object
    {
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material ();
    }

    public struct WebCamDevice
    {
        public string name { get; internal set; }
    }

    public class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices
        {
            get { return new[] { new WebCamDevice { name = "Camera" } }; }
        }

        public bool isPlaying { get; private set; }

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            name = deviceName;
        }

        public void Play()
        {
            Engine.Print ("camera feed plays: " + name);
            isPlaying = true;
        }

        public void Stop()
        {
            Engine.Print ("camera feed stops: " + name);
            isPlaying = false;
        }
    }
}
