// Plain stand-in for the Unity engine's animation, audio, particle, text and mesh components, not
// the real UnityEngine: nothing is drawn or heard; each holds and reports its state.
using System.Collections.Generic;

namespace UnityEngine {
	// Play makes a clip play; a clip given a length stops after it, others play until the next Play.
	public class Animation : Behaviour {
		Dictionary<string, float> lengths = new Dictionary<string, float>();
		string clip;
		float startedAt;

		public void SetLength(string name, float seconds) { lengths[name] = seconds; }
		public string playing { get { return IsPlaying(clip) ? clip : null; } }
		public void Play(string animation) {
			if (!IsPlaying(animation)) {
				clip = animation;
				startedAt = Time.time;
			}
		}
		public bool IsPlaying(string name) {
			float length;
			return name != null && clip == name && (!lengths.TryGetValue(name, out length) || Time.time - startedAt < length);
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		bool playing;
		float startedAt;

		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - startedAt < clip.length); } }
		public void Play() {
			playing = true;
			startedAt = Time.time;
			Host.played.Add(clip);
		}
		public void Stop() { playing = false; }
	}

	// Plays from the moment it comes to life; alive while within its duration.
	public class ParticleSystem : Component {
		public bool enableEmission = true;
		public float duration = 5f;
		float startedAt;

		internal override void Woken() { startedAt = Time.time; }
		public void Play(bool withChildren) {
			foreach (ParticleSystem system in Systems(withChildren))
				system.startedAt = Time.time;
		}
		public bool IsAlive(bool withChildren) {
			foreach (ParticleSystem system in Systems(withChildren))
				if (Time.time - system.startedAt < system.duration)
					return true;
			return false;
		}
		ParticleSystem[] Systems(bool withChildren) {
			return withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
		}
	}

	public class TextMesh : Component {
		public string text;
	}

	// Nothing is drawn, so a point hits no text.
	public class GUIText : Behaviour {
		public bool HitTest(Vector3 screenPosition) { return false; }
	}

	public class GUITexture : Behaviour { }

	public class Material : Object {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		Material ownMaterial;
		public Material[] sharedMaterials;
		public Material material {
			get { return ownMaterial ?? (ownMaterial = new Material()); }
			set { ownMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer {
		Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) {
			if (index >= positions.Length)
				System.Array.Resize(ref positions, index + 1);
			positions[index] = position;
		}
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class Mesh : Object {
		public Vector3[] vertices;
		public Vector2[] uv;
		public Vector3[] normals;
		public int[] triangles;
		public void SetTriangles(int[] triangles, int submesh) { this.triangles = triangles; }
	}

	public class MeshFilter : Component {
		public Mesh sharedMesh;
	}
}
