// Stand-in for the Unity engine's rendering, audio and UI components (UnityEngine and UnityEngine.UI).
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material mat;
        public Material material { get { return mat ?? (mat = new Material { name = name }); } set { mat = value; } }
        public bool enabled = true;
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }
    public class Camera : Behaviour
    {
        public Color backgroundColor = new Color(0, 0, 0);
        public float orthographicSize = 5;
    }
    public class Animator : Behaviour
    {
        public float speed = 1;
        public bool applyRootMotion;
        public string state = "";
        public void Play(string name) { state = name; }
        /// <summary>
        /// Does nothing in this stub; in Unity it ends playback of recorded frames.
        /// </summary>
        public void StopPlayback() { }
    }
    /// <summary>Playing a sound prints "sound: &lt;clip name&gt;" when the volume is above 0.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; if (clip != null && volume > 0) Console.WriteLine("sound: " + clip.name); }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip sound) { if (sound != null && volume > 0) Console.WriteLine("sound: " + sound.name); }
        /// <summary>
        /// volumeScale is ignored in this stub, whereas Unity scales the one-shot's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip sound, float volumeScale) { PlayOneShot(sound); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        /// <summary>Fades shown colour at once (the stand-in draws nothing).</summary>
        public void CrossFadeColor(Color target, float duration, bool ignoreTimeScale, bool useAlpha) { color = target; }
        /// <summary>
        /// Sets the alpha at once on this Graphic's color; Unity instead fades the CanvasRenderer's
        /// alpha over the duration and leaves color as it was.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
    }
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        /// <summary>Estimated from the text: a wide character is a font size across, a narrow one half; a line is 1.2 font sizes high.</summary>
        public float preferredWidth
        {
            get
            {
                float widest = 0;
                foreach (string line in text.Split('\n'))
                {
                    float w = 0;
                    foreach (char c in line) w += c > 0x2E80 ? fontSize : fontSize * 0.5f;
                    widest = Math.Max(widest, w);
                }
                return widest;
            }
        }
        public float preferredHeight { get { return text.Split('\n').Length * fontSize * 1.2f; } }
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
    public class Button : Behaviour
    {
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }
    }
    public class InputField : Behaviour
    {
        public string text = "";
    }
    public class Scrollbar : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }
}
