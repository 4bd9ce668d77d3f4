// Plays the engine's part for the scripts of src/ with the stand-in of stubs/: builds the scene in
// code, runs frames and passes the engine's messages from typed commands (see README.md).
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// All state is static and shared: GameObject.scene, MonoBehaviour.invokes and Time. Build, Frame
/// and LoadRequestedLevel all read or reset it, so the host runs one scene at a time.
/// </summary>
public static class Host {
	// The fixed step of a frame, in seconds before Time.timeScale.
	public const float Step = 0.02f;

	public static void Main (string[] args) {
		// This is set before Run so that the Start messages sent during Build already see it. Only
		// an argument exactly equal to "release" clears the flag.
		UnityEngine.Debug.isDebugBuild = !args.Contains("release");
		Run(System.Console.In);
	}

	public static void Run (TextReader input) {
		Build();
		string line;
		while ((line = input.ReadLine()) != null) {
			// Runs of spaces count as one separator, so "frame   3" reads as "frame 3", and an
			// all-space line is skipped below.
			string[] w = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) {
				continue;
			}
			// The words after the first are rejoined with single spaces, so a name typed with
			// doubled spaces still matches one written with single spaces.
			string rest = string.Join(" ", w.Skip(1));
			// Anything but exactly one integer after "frame" falls through to the unknown-command
			// message. A count of zero or less runs no frame.
			if (w[0] == "frame" && w.Length == 2 && int.TryParse(w[1], out int n)) {
				for (int i = 0; i < n; i++) {
					Frame();
				}
			} else if ((w[0] == "enter" || w[0] == "exit") && w.Length == 3 && Find(w[1]) != null && Find(w[2]) != null) {
				// The first object's scripts get the trigger message, with the second object's
				// first Collider as the argument. For the rabbit that is its CapsuleCollider,
				// since Build adds it before the BoxCollider. Send's result is ignored, so an
				// object with no handler stays silent.
				Send(Find(w[1]), w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find(w[2]).GetComponent<Collider>());
			} else if (w[0] == "send" && (w.Length == 3 || w.Length == 4) && Find(w[1]) != null) {
				// The optional fourth word is passed as a string, and only to a method that takes
				// a parameter: "send startButton LoadLevel game" passes "game".
				if (!Send(Find(w[1]), w[2], w.Length == 4 ? w[3] : null)) {
					System.Console.WriteLine("no " + w[2] + " on " + w[1]);
				}
			} else if (w[0] == "show" && Find(rest) != null) {
				// Names may hold spaces here, such as "New Game Object".
				foreach (GameObject go in GameObject.scene.Where(o => o.name == rest)) {
					foreach (Component c in go.GetComponents<Component>()) {
						string state = Describe(c);
						if (state != null) {
							System.Console.WriteLine(go.name + " " + c.GetType().Name + ": " + state);
						}
					}
				}
			} else {
				System.Console.WriteLine("unknown command or object: " + line);
			}
			// This runs after every line, even an unknown one, so a level asked for during the
			// command is built before the next command is read.
			LoadRequestedLevel();
		}
	}

	static GameObject Find (string name) {
		return GameObject.scene.FirstOrDefault(o => o.name == name);
	}

	static GameObject Make (string name, string tag = "Untagged") {
		// The constructor already adds a Transform and appends the object to GameObject.scene.
		GameObject go = new GameObject(name);
		go.tag = tag;
		return go;
	}

	// The scene as Unity would hold it; missing art stays blank.
	static void Build () {
		// Both lists are emptied so a reload drops the old objects and their pending Invoke calls,
		// which would otherwise run on scripts no longer in the scene.
		GameObject.scene.Clear();
		MonoBehaviour.invokes.Clear();

		GameObject player = Make("player", "Player");
		// The player starts at (10, 0, 5) facing yaw 90, and the rabbit starts 30 units along z at
		// (10, 0, 35); the host tests expect these positions.
		player.transform.position = new Vector3(10, 0, 5);
		player.transform.eulerAngles = new Vector3(0, 90, 0);
		player.AddComponent<CapsuleCollider>();
		player.AddComponent<EnemyFeelAreaSystem>();

		GameObject rabbit = Make("rabbit", "Enemy");
		rabbit.transform.position = new Vector3(10, 0, 35);
		rabbitMove move = rabbit.AddComponent<rabbitMove>();
		move.target = player.transform;
		move.w_range = 10;
		rabbit.AddComponent<NavMeshAgent>();
		rabbit.AddComponent<Animation>();
		rabbit.AddComponent<CapsuleCollider>();
		rabbit.AddComponent<BoxCollider>();
		rabbit.AddComponent<AudioSource>().Play();
		rabbit.AddComponent<VisibleChecker>();

		for (int i = 1; i <= 5; i++) {
			GameObject meat = Make("meat" + i);
			meat.AddComponent<MeatManager>();
			meat.AddComponent<Renderer>();
			meat.AddComponent<BoxCollider>();
		}

		Text count = Make("count").AddComponent<Text>();
		// PhoneManager and GameSystemManager share this one Text, so a change by either shows
		// under "show count".
		count.text = "残り 5 個";
		GameObject phone = Make("phone");
		phone.AddComponent<PhoneManager>().nokori = count;
		phone.AddComponent<AudioSource>();

		GameSystemManager hud = Make("hud").AddComponent<GameSystemManager>();
		hud.nokori = count;
		hud.nikuImg = Make("meatIcon").AddComponent<RawImage>();
		hud.nikuImg.enabled = false;
		hud.GameOverBaseImg = Make("gameOver").AddComponent<Image>();
		hud.GameOverBaseImg.enabled = false;
		hud.ClearBase = Make("clear").AddComponent<Image>();
		hud.ClearBase.gameObject.AddComponent<Animator>();
		hud.ClearBase.gameObject.AddComponent<ClearScript>();

		GameObject normalLight = Make("normalLight");
		normalLight.AddComponent<Light>();
		Make("light").AddComponent<lightControl>().normalLight = normalLight;

		GameObject camera = Make("camera");
		camera.AddComponent<NoiseManager>().noiseSound = new AudioClip();
		camera.AddComponent<NoiseAndScratches>().enabled = false;

		GameObject tips = Make("tips");
		tips.AddComponent<TipsManager>().tipsText = tips.AddComponent<Text>();

		GameObject button = Make("startButton");
		button.AddComponent<TransScript>();
		button.AddComponent<ButtonScript>();

		// Start is sent only once every object exists, so scripts can find each other. Iterating a
		// copy stops a Start that creates objects from changing the list mid-loop, and objects
		// created that way get no Start.
		foreach (GameObject go in GameObject.scene.ToList()) {
			Send(go, "Start");
		}
	}

	static void Frame () {
		// With timeScale 2 a frame lasts 0.04 s of game time, so 30 frames advance Time.time by
		// 1.2 s.
		Time.deltaTime = Step * Time.timeScale;
		foreach (GameObject go in GameObject.scene.ToList()) {
			Send(go, "Update");
		}
		// Time advances after the updates, and Invoke queues at Time.time plus the delay, so a 1.2
		// s Invoke made during a frame at time 0 comes due at 1.2.
		Time.time += Time.deltaTime;
		// Due calls run from a copy in order of due time. A call queued while these run goes to
		// the live list and waits for a later frame's check.
		foreach (var due in MonoBehaviour.invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList()) {
			MonoBehaviour.invokes.Remove(due);
			Call(due.target, due.method);
		}
		// This is checked every frame, so in "frame 10" a load triggered early runs the remaining
		// frames in the rebuilt scene.
		LoadRequestedLevel();
	}

	static void LoadRequestedLevel () {
		if (Application.levelToLoad != null) {
			System.Console.WriteLine("scene " + Application.levelToLoad);
			// The request is cleared before Build, so a LoadLevel made by a Start in the new scene
			// survives to the next check.
			Application.levelToLoad = null;
			Build();
		}
	}

	// Calls the method on every script of the object, as SendMessage does; false when none has it.
	static bool Send (GameObject go, string method, object arg = null) {
		bool found = false;
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
			// |= evaluates the call every time, so each script gets the message even after one has
			// handled it.
			found |= Call(script, method, arg);
		}
		return found;
	}

	static bool Call (MonoBehaviour script, string method, object arg = null) {
		// Private methods such as Update are found too. A name with several overloads makes
		// GetMethod throw AmbiguousMatchException.
		MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m == null) {
			return false;
		}
		// A method with more than one parameter, or one that cannot take arg's type, throws.
		// Exceptions thrown by the script itself come wrapped in TargetInvocationException.
		m.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { arg });
		return true;
	}

	// The state that the scripts set, or null for a component with none to show.
	static string Describe (Component c) {
		// Order matters: Text, Light and the other named types derive from Behaviour, and
		// MonoBehaviour precedes Behaviour so that scripts show their fields rather than just
		// enabled.
		switch (c) {
			case Transform t: return "position " + t.position + " yaw " + t.eulerAngles.y;
			case Text t: return "\"" + t.text + "\"";
			case Light l: return "spotAngle " + l.spotAngle + " intensity " + l.intensity;
			case NavMeshAgent a: return "enabled " + a.enabled + " destination " + a.destination + " stopped " + a.isStopped;
			case Animator a: return "triggers " + string.Join(" ", a.triggers);
			case AudioSource s: return "playing " + s.isPlaying;
			case Animation a: return "playing " + a.isPlaying;
			case MonoBehaviour m: // a script's flags and counters
				// Only public fields declared on the script's own class are listed, statics
				// included, and only primitive types such as bool, int and float; strings and
				// references are left out. This gives, for example, "carryMeatFlg False
				// meatCounter 5".
				string fields = string.Join(" ", m.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly).Where(f => f.FieldType.IsPrimitive).Select(f => f.Name + " " + f.GetValue(m)));
				return fields == "" ? null : fields;
			case Behaviour b: return "enabled " + b.enabled;
			default: return null;
		}
	}
}
