// Stand-in for UnityEngine's assets and components: Texture2D, Sprite, AudioClip, AudioSource, Animator, Renderer,
// SpriteRenderer, Collider2D, BoxCollider2D, CanvasGroup. Nothing is drawn or heard: what a player would see or hear
// is printed, one line each.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;

        // 大きさはPNGのヘッダーから読む
        internal Texture2D(string path, string file)
        {
            name = path;
            byte[] png = File.ReadAllBytes(file);
            width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16));
            height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
        }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// Rect and pivot are ignored and the sprite only takes the texture's name; Unity's
        /// Sprite.Create builds the sprite from that region of the texture around that pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = texture.name };
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Host.Say(name + ": play " + clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
            Host.Say(name + ": stop " + clip.name);
        }

        public void PlayOneShot(AudioClip oneShot) => Host.Say(name + ": sound " + oneShot.name);
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> values = new Dictionary<string, int>();

        /// <summary>
        /// Values are only stored and printed; unlike Unity's Animator, no state machine runs, so
        /// nothing plays.
        /// </summary>
        public void SetInteger(string key, int value)
        {
            values[key] = value;
            Host.Say(name + ": " + key + " = " + value);
        }

        public int GetInteger(string key) => values.GetValueOrDefault(key);
    }

    public struct AnimatorStateInfo
    {
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        Sprite shown;
        public Color color = new Color(1f, 1f, 1f, 1f);

        public Sprite sprite
        {
            get => shown;
            set
            {
                shown = value;
                Host.Say(name + ": sprite " + value?.name);
            }
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
