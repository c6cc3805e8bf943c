/*
 * Runs the game's MonoBehaviour scripts without the engine, driven by text commands. Load empties
 * the scene and builds the objects and components that a named scene needs, filling their fields
 * by reflection. Do turns one command line into input state, object changes or frames. Frame
 * advances pending coroutines, then calls Start once for each new script, then Update, LateUpdate
 * and OnGUI on each active, enabled script. It then clears the input that lasts one frame and
 * loads any level requested meanwhile. State is shared with the engine classes through static
 * fields such as GUI.drawn, GUI.click, Input.keysDown and Application.levelToLoad.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	public const string Usage = "usage: frame [N] | click X Y | key Escape | axis NAME V | touch X Y PHASE | tilt X | rpm V | pose OBJ X Y Z [YAW] | hit A B | send OBJ METHOD | show [OBJ]";

	public string scene;
	public List<GameObject> objects = new List<GameObject>();
	/// <summary>
	/// Holds the scripts whose Start has run; HashSet.Add returns true only the first time, so
	/// Start runs once per script until Load clears the set.
	/// </summary>
	HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	/// <summary>
	/// Holds the enumerators returned by Start that yielded at least once; Frame steps each one per
	/// frame and drops it when MoveNext returns false.
	/// </summary>
	List<IEnumerator> routines = new List<IEnumerator>();

	public Host(string platform)
	{
		// Any value other than "editor" maps to Android; the screen is fixed at 800x480, and every
		// frame counts as 0.02 seconds whatever real time passes.
		Application.platform = platform == "editor" ? RuntimePlatform.LinuxEditor : RuntimePlatform.Android;
		Application.quit = false;
		Screen.width = 800;
		Screen.height = 480;
		Time.deltaTime = 0.02f;
	}

	public bool Load(string name)
	{
		int level;
		// Clearing levelToLoad stops a request made in the old scene from loading the new scene a
		// second time; on an unknown name the host is left with an empty scene.
		objects.Clear();
		started.Clear();
		routines.Clear();
		Application.levelToLoad = null;
		scene = name;
		// Level names are "lv" plus a number from 1 to 36, so "lv7" builds level 7, while "lv0",
		// "lv37" or "lvx" make Load return false.
		if (name == "level1")
		{
			Add<startMenu>("menu");
			Add<social>("menu");
			Add<play>("menu");
			Add<moregame>("menu");
			// The popup starts inactive, so Frame skips its scripts until something calls
			// SetActive(true) on it.
			UITexture popup = Add<UITexture>("parentPopup");
			popup.gameObject.SetActive(false);
			Add<myadd>("menu", "kimlik", "rally", "addPopup", popup, "parentPopup", popup.gameObject, "mainCam", Obj("mainCam"));
		}
		else if (name == "level_select")
			Add<level_select>(name);
		else if (name == "end_game")
			Add<end_game>(name);
		else if (name.StartsWith("lv") && int.TryParse(name.Substring(2), out level) && level >= 1 && level <= 36)
			Level(level);
		else
			return false;
		return true;
	}

	void Level(int level)
	{
		GameObject car = Add<Rigidbody>("car").gameObject;
		car.tag = "mycar";
		// This is the first AudioSource on "car", so Component.audio on the car's scripts returns
		// it.
		Add<AudioSource>("car");
		// The nested Add calls run first as arguments, so crashSource, dbg1 and the car's
		// touchRotate and gass_control exist before carcontrol_v2 receives them.
		carcontrol_v2 control = Add<carcontrol_v2>("car", "active_level", level, "frenLimit", 100, "crashSource", Add<AudioSource>("crashSource"),
			"control_system", Add<touchRotate>("car", "dbg1", Add<GUIText>("dbg1")), "control_speed", Add<gass_control>("car", "speedLimit", 10f));
		// For "on_sol" this sets carcontrol_v2.on_sol to a new WheelCollider and on_sol_teker to
		// the transform of an object of that name, which Obj creates if needed.
		foreach (string wheel in new[] { "on_sol", "on_sag", "arka_sol", "arka_sag" })
			Set(control, wheel, Add<WheelCollider>(wheel, "radius", 0.4f), wheel + "_teker", Obj(wheel + "_teker").transform);
		Add<appnext>("car");
		Add<altcontrol>("underside");
		Add<collions_bar>("bar").gameObject.tag = "bar";
		Add<finish>("finish").gameObject.tag = "finish";
		Add<AudioSource>("finish");
		Add<asansor>("lift", "car_", Add<asansor_triger>("liftTrigger"), "maxH", 1f);
		Add<camera>("CamMain", "target", car.transform, "zdiff", 10f, "ydiff", 2f);
		Add<camselect>("Cam1", "CamMain", Add<Camera>("CamMain"), "Cam1", Add<Camera>("Cam1"), "Cam2", Add<Camera>("Cam2"), "targetx", car.transform);
		// Only Cam2 is moved, to (0, 5, 0); the other objects stay at the origin until a pose
		// command.
		Add<cameraFollow>("Cam2", "target", car.transform).transform.position = new Vector3(0, 5, 0);
	}

	public GameObject Find(string name)
	{
		// Gives the first object with that name, or null; only objects made through Obj are in the
		// list.
		return objects.FirstOrDefault(o => o.name == name);
	}

	GameObject Obj(string name)
	{
		// Because objects are found or created by name, repeated Add calls with one name stack
		// components on a single object.
		GameObject found = Find(name);
		if (found == null)
			objects.Add(found = new GameObject(name));
		return found;
	}

	T Add<T>(string objectName, params object[] wiring) where T : Component, new()
	{
		T component = Obj(objectName).AddComponent<T>();
		// Every public Texture2D, GUISkin or AudioClip field gets a placeholder named after the
		// field, so printing it, for example in AudioSource.Play, shows the field name; Texture2D
		// needs a size, so it is made 8x8.
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Texture2D) || f.FieldType == typeof(GUISkin) || f.FieldType == typeof(AudioClip)))
		{
			UnityEngine.Object placeholder = field.FieldType == typeof(Texture2D) ? new Texture2D(8, 8) : (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
			placeholder.name = field.Name;
			field.SetValue(component, placeholder);
		}
		// Wiring is applied after the placeholders, so a wired value replaces a placeholder.
		Set(component, wiring);
		return component;
	}

	static void Set(object target, params object[] wiring)
	{
		// Wiring comes in name and value pairs; an odd count or a name that is not a public field
		// throws.
		for (int i = 0; i < wiring.Length; i += 2)
			target.GetType().GetField((string)wiring[i]).SetValue(target, wiring[i + 1]);
	}

	public void Frame()
	{
		// Clearing drawn makes "show" list only the last frame's drawing, and resetting matrix
		// stops rotation angles adding up across frames.
		GUI.drawn.Clear();
		GUI.matrix = new Matrix4x4();
		// The copy lets routines be removed while looping; routines run before Start, so one first
		// stepped in Start advances again on the next frame.
		foreach (IEnumerator routine in routines.ToList())
			if (!routine.MoveNext())
				routines.Remove(routine);
		// The list is fixed here, so a script enabled during Update waits for the next frame, and
		// one deactivated during Update still gets LateUpdate and OnGUI.
		List<MonoBehaviour> scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
		foreach (MonoBehaviour script in scripts)
			if (started.Add(script) && Call(script, "Start") is IEnumerator routine && routine.MoveNext())
				routines.Add(routine);
		// All Update calls finish before any LateUpdate, and all LateUpdate calls before any
		// OnGUI, each in object and then component order.
		foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
			foreach (MonoBehaviour script in scripts)
				Call(script, message);
		// Key presses and the click last one frame; touches are cleared in Do after the whole
		// frame command, while axes and tilt stay until changed.
		Input.keysDown.Clear();
		GUI.click = null;
		// A level requested during the frame replaces the scene only after every script has had
		// its calls.
		if (Application.levelToLoad != null)
			Load(Application.levelToLoad);
	}

	static object Call(object target, string method, params object[] args)
	{
		try
		{
			// Private methods are found as well; a missing method gives null, and an exception
			// thrown inside the method is printed and swallowed, so the other scripts still run.
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
		}
		catch (TargetInvocationException e)
		{
			Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			return null;
		}
	}

	static void Send(GameObject target, string method, params object[] args)
	{
		// Only MonoBehaviour components receive the call; a null object throws, which Do reports
		// as usage.
		foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>())
			Call(script, method, args);
	}

	static float F(string number)
	{
		// Invariant culture makes "0.5" parse the same in any locale.
		return float.Parse(number, CultureInfo.InvariantCulture);
	}

	public void Do(string line)
	{
		// Empty parts are dropped, so an empty line fails at a[0] and prints the usage line.
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (a[0])
			{
				case "frame":
					// "frame 3" runs three frames and stops early once the game quits; "frame 0"
					// runs none but still clears touches.
					for (int i = a.Length > 1 ? int.Parse(a[1]) : 1; i > 0 && !Application.quit; i--)
						Frame();
					Input.touches.Clear();
					break;
				case "click":
					GUI.click = new Vector2(F(a[1]), F(a[2]));
					break;
				case "key":
					Input.keysDown.Add(Enum.Parse<KeyCode>(a[1]));
					break;
				case "axis":
					Input.axes[a[1]] = F(a[2]);
					break;
				case "touch":
					Input.touches.Add(new Touch { position = new Vector2(F(a[1]), F(a[2])), phase = Enum.Parse<TouchPhase>(a[3]) });
					break;
				case "tilt":
					Input.acceleration = new Vector3(F(a[1]), 0, 0);
					break;
				case "rpm":
					foreach (WheelCollider wheel in objects.SelectMany(o => o.components).OfType<WheelCollider>())
						wheel.rpm = F(a[1]);
					break;
				case "pose":
					// Only the yaw is set, and pitch and roll become zero; an unknown object name
					// throws.
					Find(a[1]).transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4]));
					if (a.Length > 5)
						Find(a[1]).transform.localEulerAngles = new Vector3(0, F(a[5]), 0);
					break;
				case "hit":
					// Both objects receive OnCollisionEnter, the first named one first, each with
					// the other's transform.
					Send(Find(a[1]), "OnCollisionEnter", new Collision { transform = Find(a[2]).transform });
					Send(Find(a[2]), "OnCollisionEnter", new Collision { transform = Find(a[1]).transform });
					break;
				case "send":
					Send(Find(a[1]), a[2]);
					break;
				case "show":
					// With an object name it prints that object; without one it prints what the
					// last frame drew.
					if (a.Length > 1)
						Show(Find(a[1]));
					else
						GUI.drawn.ForEach(Console.WriteLine);
					break;
				default:
					throw new FormatException();
			}
		}
		catch (Exception)
		{
			// Any failure, such as a missing argument, an unknown name or a bad number, prints the
			// usage line, and steps already done stay in effect; for example, pose moves the
			// object before a bad yaw fails.
			Console.WriteLine(Usage);
		}
	}

	static void Show(GameObject target)
	{
		Console.WriteLine(target.name + (target.activeSelf ? " active" : " inactive"));
		foreach (Component component in target.components)
		{
			Type type = component.GetType();
			// Members declared on Component or Object, such as name, gameObject and transform, are
			// left out, so each line shows only the type's own public fields and properties.
			Console.WriteLine("  " + type.Name + " " + string.Join(", ", type.GetFields().Concat<MemberInfo>(type.GetProperties())
				.Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object))
				.Select(m => m.Name + "=" + (m is FieldInfo field ? field.GetValue(component) : ((PropertyInfo)m).GetValue(component)))));
		}
	}
}
