// Part of the engine stand-in: the engine's own parts that the scripts use, keeping only the state
// that a player would see or hear.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string property, Color color) => colors[property] = color;
        /// <summary>The colours set, by property name.</summary>
        public IReadOnlyDictionary<string, Color> Colors => colors;
    }

    public class Renderer : Component
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets isPlaying, which then stays true. Unity plays the clip and clears
        /// isPlaying when it ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();
        int state;

        /// <summary>
        /// Layer and normalizedTime are ignored here and no transition runs; Unity uses both.
        /// </summary>
        public void Play(int stateNameHash, int layer, float normalizedTime) => state = stateNameHash;
        public void SetInteger(string name, int value) => integers[name] = value;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { fullPathHash = state };
        /// <summary>The integers set, by name.</summary>
        public IReadOnlyDictionary<string, int> Integers => integers;

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.integers = new Dictionary<string, int>(integers);
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
        public float fillAmount = 1;
        public Material material = new Material { name = "Default UI Material" };
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
