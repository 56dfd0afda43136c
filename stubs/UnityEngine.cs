// Stand-in for the Unity engine: the members the scripts call, and a player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 { public float x,y,z; public Vector3(float x,float y,float z){this.x=x;this.y=y;this.z=z;} }
	public struct Vector4 {}
	public enum LightShadows { None, Hard }
	public enum AnisotropicFiltering { Disable, Enable }
	public static class Mathf { public static int Max(int a,int b)=>Math.Max(a,b); }
	public static class Time { public static float timeScale=1, deltaTime; }
	public static class QualitySettings { public static float shadowDistance; public static AnisotropicFiltering anisotropicFiltering; }
	public static class RenderSettings { public static bool fog; }
	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in this dictionary for the process, where Unity's PlayerPrefs writes
		/// them to disk and keeps them between runs.
		/// </summary>
		static Dictionary<string,int> saved=new();
		public static void SetInt(string key,int value)=>saved[key]=value;
		public static int GetInt(string key)=>saved.GetValueOrDefault(key);
	}
	// Keeps the level asked for (a name or an index); the host loads it.
	public static class Application {
		public static object asked;
		public static int loadedLevel;
		public static void LoadLevel(string name)=>asked=name;
		public static void LoadLevel(int index)=>asked=index;
	}

	public class GameObject {
		public static List<GameObject> all=new();
		public string name;
		public bool activeSelf { get; private set; }=true;
		internal List<Component> parts=new();
		public GameObject(string name){this.name=name; all.Add(this); AddComponent<Transform>();}
		public static GameObject Find(string name)=>all.Find(g=>g.name==name&&g.activeSelf);
		public T GetComponent<T>()=>parts.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T:Component,new(){var c=new T{gameObject=this}; parts.Add(c); c.Call("Awake"); return c;}
		public void SetActive(bool value)=>activeSelf=value;
		public Transform transform=>GetComponent<Transform>();
		public Animation animation=>GetComponent<Animation>();
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform=>gameObject.transform;
		internal void Call(string method)=>GetType().GetMethod(method,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)?.Invoke(this,null);
	}
	public class Transform:Component {
		public Vector3 position,localPosition;
		/// <summary>
		/// Moves along world axes, where Unity's Translate defaults to the object's local space.
		/// </summary>
		public void Translate(float x,float y,float z){position.x+=x; position.y+=y; position.z+=z;}
	}
	/// <summary>
	/// isPlaying is a writable field here, while Unity's is read-only and follows actual playback.
	/// </summary>
	public class AudioSource:Component { public bool mute,isPlaying; public void Play()=>isPlaying=true; public void Stop()=>isPlaying=false; }
	public class Animator:Component {
		Dictionary<string,bool> values=new();
		public void SetBool(string name,bool value)=>values[name]=value;
		public bool GetBool(string name)=>values.GetValueOrDefault(name);
	}
	public class Animation:Component { public string playing; public void Play(string clip)=>playing=clip; }
	public class Light:Component { public LightShadows shadows; }
	public class TextMesh:Component { public string text; }

	public class MonoBehaviour:Component {
		static double clock;
		bool started;
		List<(string method,double due)> invokes=new();
		List<IEnumerator> routines=new();
		public void Invoke(string method,float seconds)=>invokes.Add((method,clock+seconds));
		public void CancelInvoke(string method)=>invokes.RemoveAll(i=>i.method==method);
		public void StartCoroutine(IEnumerator routine){if(routine.MoveNext()) routines.Add(routine);}

		// One frame: first Start, Update, due Invokes (on scaled time) and a coroutine step, per behaviour.
		public static void Frame(float seconds)
		{
			clock+=Time.deltaTime=seconds*Time.timeScale;
			var live=GameObject.all.Where(g=>g.activeSelf).SelectMany(g=>g.parts.OfType<MonoBehaviour>()).ToList();
			foreach(var b in live) if(!b.started){b.started=true; b.Call("Start");}
			foreach(var b in live) b.Call("Update");
			foreach(var b in live)
			{
				foreach(var i in b.invokes.Where(i=>i.due<=clock).ToList()){b.invokes.Remove(i); b.Call(i.method);}
				b.routines.RemoveAll(r=>!r.MoveNext());
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Toggle:Component { public bool isOn; }
}
