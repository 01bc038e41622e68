// A plain stand-in for the Unity engine, written for this project: the built-in components that the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
        public IEnumerable<string> boolNames => parameters.Keys;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        [field: NonSerialized] public bool isPlaying { get; private set; }

        /// <summary>
        /// In this stub isPlaying stays true once Play is called, even with no clip; in Unity it is
        /// false without a clip and turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        float rateOverTimeMultiplier = 1;

        public EmissionModule emission => new EmissionModule(this);

        /// <summary>Writes through to its system.</summary>
        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public float rateOverTimeMultiplier
            {
                get => system.rateOverTimeMultiplier;
                set => system.rateOverTimeMultiplier = value;
            }
        }
    }

    /// <summary>
    /// Camera.main here is the first camera on an active object, whatever its tag; Unity's needs
    /// the MainCamera tag.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>The first active camera.</summary>
        public static Camera main => FindObjectOfType<Camera>();

        /// <summary>The stand-in's screen is measured in world units: a screen point is the world point under it.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public float widthMultiplier = 1;

        /// <summary>Resizing keeps the points.</summary>
        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public Vector3 GetPosition(int index) => positions[index];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        public int GetPositions(Vector3[] target)
        {
            int count = Math.Min(target.Length, positions.Length);
            Array.Copy(positions, target, count);
            return count;
        }

        /// <summary>Drops the points that lie within tolerance of the simplified line (Ramer-Douglas-Peucker).</summary>
        public void Simplify(float tolerance)
        {
            if (positions.Length < 3)
                return;
            bool[] kept = new bool[positions.Length];
            kept[0] = kept[positions.Length - 1] = true;
            Keep(0, positions.Length - 1, tolerance, kept);
            positions = positions.Where((p, i) => kept[i]).ToArray();
        }

        void Keep(int first, int last, float tolerance, bool[] kept)
        {
            int farthest = -1;
            float distance = tolerance;
            for (int i = first + 1; i < last; i++)
            {
                float d = Physics2D.SegmentDistance(positions[i], positions[first], positions[last]);
                if (d > distance)
                {
                    distance = d;
                    farthest = i;
                }
            }
            if (farthest < 0)
                return;
            kept[farthest] = true;
            Keep(first, farthest, tolerance, kept);
            Keep(farthest, last, tolerance, kept);
        }
    }
}
