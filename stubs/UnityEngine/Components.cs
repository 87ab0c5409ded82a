// Stand-in for Unity's engine API (plain components, assets and the device): camera, light, audio, animator, particles, text, textures, logging and Android calls.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled && go.activeInHierarchy && go.tag == "MainCamera")
					{
						return camera;
					}
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			// Unlike Unity, x, y and the projection are ignored: the result is the point
			// position.z units straight ahead of the camera.
			return transform.position + transform.rotation * new Vector3(0, 0, position.z);
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
	}

	public class AudioClip : Object
	{
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public bool mute;
		public List<AudioClip> oneShots = new List<AudioClip>();

		/// <summary>
		/// True whenever enabled and active, even with no clip playing, unlike Unity.
		/// </summary>
		public bool isPlaying { get { return enabled && gameObject.activeInHierarchy; } }

		public void PlayDelayed(float delay)
		{
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			oneShots.Add(clip);
		}
	}

	public class Animator : Behaviour
	{
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}
	}

	public class ParticleEmitter : Component
	{
		public Vector3 worldVelocity;
		public float minEmission;
		public float maxEmission;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets()
		{
		}
	}

	public class AndroidJavaObject
	{
		private readonly List<KeyValuePair<string, object[]>> calls = new List<KeyValuePair<string, object[]>>();

		public AndroidJavaObject(string className)
		{
		}

		public void Call(string methodName, params object[] args)
		{
			Call<object>(methodName, args);
			if (methodName == "startActivity")
			{
				Console.WriteLine("startActivity" + ((AndroidJavaObject) args[0]).Describe());
			}
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			calls.Add(new KeyValuePair<string, object[]>(methodName, args));
			return default(ReturnType);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			Call<object>("GetStatic", fieldName);
			int split = fieldName.IndexOf('_');
			// No Java runs: ACTION_SEND gives the string android.intent.action.SEND, and a name
			// without an underscore gives a new AndroidJavaObject.
			object value = split < 0 ? new AndroidJavaObject(fieldName)
				: "android.intent." + fieldName.Substring(0, split).ToLowerInvariant() + "." + fieldName.Substring(split + 1);
			return (FieldType) value;
		}

		private string Describe()
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object[]> call in calls)
			{
				switch (call.Key)
				{
				case "setAction": text.Append(" action=").Append(call.Value[0]); break;
				case "setType": text.Append(" type=").Append(call.Value[0]); break;
				case "putExtra": text.Append(" extra ").Append(call.Value[0]).Append('=').Append(call.Value[1]); break;
				}
			}
			return text.ToString();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; }
	}
}
