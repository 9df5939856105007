// Stand-in for the Unity engine: only what the scripts and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 { public float x, y; }

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x=x; this.y=y; this.z=z; }
	public static Vector3 left=new(-1,0,0);
	public float magnitude => (float)Math.Sqrt(x*x+y*y+z*z);
	public static Vector3 operator + (Vector3 a, Vector3 b) => new(a.x+b.x,a.y+b.y,a.z+b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a+b*-1;
	public static Vector3 operator * (Vector3 a, float d) => new(a.x*d,a.y*d,a.z*d);
	public static Vector3 MoveTowards (Vector3 from, Vector3 to, float step) {
		Vector3 d=to-from;
		return d.magnitude<=step?to:from+d*(step/d.magnitude);
	}
	public override string ToString () => $"{x:0.##} {y:0.##} {z:0.##}";
}

public struct Quaternion {
	public static Quaternion identity;
	/// <summary>
	/// Does nothing in this stub, while Unity's sets the rotation to face the given direction.
	/// </summary>
	public void SetLookRotation (Vector3 view, Vector3 up) { }
}

public class Object {
	public string name;
	bool destroyed;
	public static implicit operator bool (Object o) => o!=null&&!o.destroyed;

	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		Component c=original as Component;
		// The copy keeps the original's name, while Unity appends "(Clone)".
		GameObject g=c?c.gameObject:(GameObject)original, copy=new(g.name){tag=g.tag};
		copy.components=g.components.Select(x=>(Component)x.MemberwiseClone()).ToList();
		copy.components.ForEach(x=>x.gameObject=copy);
		copy.transform.position=position;
		return c?copy.components[g.components.IndexOf(c)]:copy;
	}

	public static void Destroy (Object obj, float t=0) {
		// With no delay, this marks the object destroyed and removes it from the scene at once,
		// while Unity destroys it at the end of the current frame.
		if(t>0) Engine.later[obj]=Time.time+t;
		else { obj.destroyed=true; GameObject.scene.Remove(obj as GameObject); }
	}
}

public class GameObject : Object {
	public static List<GameObject> scene=new();
	public string tag;
	internal List<Component> components=new();
	public GameObject (string name) { this.name=name; AddComponent<Transform>(); scene.Add(this); }
	public Transform transform => GetComponent<Transform>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	public T GetComponent<T> () where T : Component => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T> () where T : Component, new() {
		T c=new T{gameObject=this};
		components.Add(c);
		return c;
	}
	public static GameObject Find (string name) => scene.Find(g=>g.name==name);
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public Renderer renderer => GetComponent<Renderer>();
	public AudioSource audio => GetComponent<AudioSource>();
	public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component {
	internal bool started;
	public void StartCoroutine (IEnumerator routine) => Engine.Step(routine);
}

public class Transform : Component {
	// Keeps the way it faces; turns about z alone.
	public Vector3 position, forward=new(0,0,1);
	public void LookAt (Vector3 target) => forward=(target-position)*(1/(target-position).magnitude);
	public void RotateAround (Vector3 point, Vector3 axis, float angle) {
		position=point+Turn(position-point,angle);
		forward=Turn(forward,angle);
	}
	static Vector3 Turn (Vector3 v, double angle) {
		float c=(float)Math.Cos(angle*Math.PI/180), s=(float)Math.Sin(angle*Math.PI/180);
		return new(v.x*c-v.y*s,v.x*s+v.y*c,v.z);
	}
}

public class Camera : Component {
	public static Camera main;
	/// <summary>
	/// Uses a fixed 50 screen pixels per unit about the origin, ignoring the camera's position and
	/// projection, which Unity would use.
	/// </summary>
	public Vector3 ViewportToWorldPoint (Vector3 v) =>
		new((v.x-0.5f)*Screen.width/50,(v.y-0.5f)*Screen.height/50,v.z);
}

public class Material : Object { }
public class AudioClip : Object { }

public class Renderer : Component {
	/// <summary>
	/// The setter only prints the material's name and there is no getter, unlike Unity, which
	/// assigns the material.
	/// </summary>
	public Material material { set { Console.WriteLine("look "+gameObject.name+" "+value.name); } }
}

public class AudioSource : Component {
	public void Play () => Console.WriteLine("sound "+gameObject.name);
	public static void PlayClipAtPoint (AudioClip clip, Vector3 position) => Console.WriteLine("sound "+clip.name);
}

public class ParticleSystem : Component {
	public void Play () => Console.WriteLine("particles "+gameObject.name);
}

public enum ForceMode { Impulse }

public class Rigidbody : Component {
	/// <summary>
	/// AddForce only prints the force and AddTorque has an empty body, while Unity would move and
	/// spin the body.
	/// </summary>
	public void AddForce (Vector3 force) => Console.WriteLine("push "+gameObject.name+" "+force);
	public void AddTorque (Vector3 torque, ForceMode mode) { }
}

public class Collision { public Transform transform; }

public enum TouchPhase { Began, Moved }

public struct Touch { public Vector2 position; public TouchPhase phase; }

public static class Input {
	public static Touch[] touches={};
	public static Vector3 mousePosition=new(400,240,0);
	public static bool mouseDown;
	/// <summary>
	/// The button argument is ignored, so every button reports the same flag.
	/// </summary>
	public static bool GetMouseButtonDown (int button) => mouseDown;
}

public static class Screen { public static int width=800, height=480; }

public static class Time { public static float deltaTime, time; }

public static class Random {
	public static int Range (int min, int max) => System.Random.Shared.Next(min,max);
}

public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }

public static class Application {
	public static int targetFrameRate;
	public static RuntimePlatform platform;
	public static void LoadLevel (string name) => Console.WriteLine("load "+name);
	public static void OpenURL (string url) => Console.WriteLine("open "+url);
}

// Kept in files in the working folder
public static class PlayerPrefs {
	public static int GetInt (string key, int defaultValue) => File.Exists(key)?int.Parse(File.ReadAllText(key)):defaultValue;
	public static void SetInt (string key, int value) => File.WriteAllText(key,value.ToString());
}

public class WaitForSeconds (float seconds) {
	internal float seconds=seconds;
}

// Unity's player loop, which the start runs
public static class Engine {
	// When each coroutine and delayed destroy is due
	internal static Dictionary<object,float> later=new();

	public static void Frame (float deltaTime) {
		Time.deltaTime=deltaTime;
		Time.time+=deltaTime;
		foreach(MonoBehaviour m in Scripts(GameObject.scene.ToArray())){
			if(!m.started) Call(m,"Start");
			m.started=true;
			Call(m,"Update");
		}
		foreach(var d in later.Where(d=>d.Value<=Time.time).ToList()){
			later.Remove(d.Key);
			if(d.Key is IEnumerator e) Step(e);
			else Object.Destroy((Object)d.Key);
		}
		Input.touches=[];
		Input.mouseDown=false;
	}

	public static void Collide (GameObject a, GameObject b) {
		foreach(var (one,other) in new[]{(a,b),(b,a)})
			foreach(MonoBehaviour m in Scripts(one)) Call(m,"OnCollisionEnter",new Collision{transform=other.transform});
	}

	internal static void Step (IEnumerator routine) {
		if(routine.MoveNext()) later[routine]=Time.time+((routine.Current as WaitForSeconds)?.seconds??0);
	}

	static List<MonoBehaviour> Scripts (params GameObject[] objects) =>
		objects.SelectMany(g=>g.components.OfType<MonoBehaviour>()).ToList();

	static void Call (object script, string method, params object[] args) =>
		script.GetType().GetMethod(method,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)?.Invoke(script,args);
}
