// Stand-in for the engine's components that hold state (audio, cameras, sprites, 2D bodies,
// colliders, joints, effectors, particles): the members the scripts call. Nothing is drawn,
// heard or simulated.
using Stubs;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum ForceMode2D { Force, Impulse }
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }
	public enum CollisionDetectionMode2D { Discrete, Continuous }

	public class AudioClip : Object
	{
		public float length = 1;
	}

	// Plays until its clip's length has passed (in frame time).
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool loop;
		float level = 1, startedAt = -1;

		public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
		/// <summary>
		/// In this stub, isPlaying goes only by the clip's length on unscaled frame time and
		/// ignores pitch; in Unity a higher pitch also ends the clip sooner.
		/// </summary>
		public bool isPlaying { get { return clip != null && startedAt >= 0 && (loop || World.clock - startedAt < clip.length); } }
		public void Play() { startedAt = World.clock; }
		public void Stop() { startedAt = -1; }
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		/// <summary>
		/// Only "_Color" is stored in this stub; Unity's SetColor sets any named color property of
		/// the material's shader.
		/// </summary>
		public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1, gravityScale = 1;
		public RigidbodyConstraints2D constraints;
		public CollisionDetectionMode2D collisionDetectionMode;

		// Impulse adds force / mass to the velocity; Force adds force * deltaTime / mass.
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			velocity = velocity + force * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime) / mass;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class DistanceJoint2D : Behaviour
	{
		public float distance = 1;
	}

	public class AreaEffector2D : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		public float playbackSpeed = 1;
		public Color startColor = Color.white;
		internal bool emitting = true;

		public EmissionModule emission { get { return new EmissionModule { system = this }; } }

		// Writes through to its particle system.
		public struct EmissionModule
		{
			internal ParticleSystem system;
			public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Vector2 relativeVelocity;
	}
}
