// Stand-in for UnityEngine's value types and attributes: Vector2, Vector3, Color, Rect, SerializeField, AsyncOperation.
namespace UnityEngine
{
    /// <summary>
    /// These are plain value holders without Unity's arithmetic operators, and Rect's constructor
    /// discards its arguments, whereas Unity's Rect keeps position and size.
    /// </summary>
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0f, 0f);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public class SerializeField : System.Attribute
    {
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
