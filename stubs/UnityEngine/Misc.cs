// Stand-in for the engine's materials, sprites, audio, camera, input and rendering: they hold
// their values and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<object, float> values = new Dictionary<object, float>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            values = new Dictionary<object, float>(source.values);
        }

        public void SetFloat(string name, float value) => values[name] = value;
        /// <summary>
        /// The int and string keys are separate entries here; in Unity an ID from
        /// Shader.PropertyToID names the same property.
        /// </summary>
        public void SetFloat(int nameID, float value) => values[nameID] = value;
        public void SetInt(string name, int value) => values[name] = value;
        public float GetFloat(string name) => values.TryGetValue(name, out float value) ? value : 0;
        public float GetFloat(int nameID) => values.TryGetValue(nameID, out float value) ? value : 0;
        public int GetInt(string name) => (int)GetFloat(name);
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class RenderTexture : Object
    {
    }

    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest)
        {
        }

        public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
        {
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The camera of the object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public static class Input
    {
        /// <summary>Set by the host.</summary>
        public static Vector3 mousePosition { get; set; }
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// Ignores cam, rotation and scale, and always returns true, unlike Unity.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}
