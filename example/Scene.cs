// The example host: lays out the fight scene in code, with the names that the scripts match, and
// does the engine's part, 60 frames a second: Start, Update, moving the rigid bodies and telling
// them what they hit. Art is blank placeholder sprites.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Scene {

	/// <summary>
	/// Frame length in seconds. Wait turns seconds into frames by rounding seconds/frame, so 4.1 s
	/// is 246 frames and 0.1 s is 6.
	/// </summary>
	public const float frame = 1f / 60;
	public GameObject menu, loading, fight, menuHand, clock, levelLabel, hint, backdrop;
	public GameObject spider, spiderHand, spiderHead, spiderBar, iron, ironHand, ironHead, ironBar;
	public GameObject[] spiderLives = new GameObject[3], ironLives = new GameObject[3];
	/// <summary>
	/// Behaviours that have had Start. Start runs in the first frame a behaviour is seen on an
	/// active object, and the Update loop runs after it in that same frame.
	/// </summary>
	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
	/// <summary>
	/// For each rigid body, the colliders it overlapped after its last move. OnCollisionEnter goes
	/// out only when a collider joins this set, so a lasting overlap sends one message, and leaving
	/// and coming back sends another.
	/// </summary>
	readonly Dictionary<Rigidbody, HashSet<Collider>> touching = new Dictionary<Rigidbody, HashSet<Collider>> ();

	public Scene () {
		// GameObject.scene is static and shared, so a new Scene first drops every object of an
		// earlier one; otherwise those objects would still run and be found.
		GameObject.scene.Clear ();
		Time.deltaTime = frame;

		// The menu object is made first and stays active, so Camera.main, which takes the first
		// active object with a Camera, finds it until the menu is switched off.
		menu = Make ("menu camera", 0, 0, -10);
		Camera menuCam = menu.AddComponent<Camera> ();
		menu.AddComponent<camera1> ();
		menuHand = Make ("menu hand", -1, 1.5f, 0);
		menu.AddComponent<NewBehaviourScript10> ().ironhandd = menuHand;

		loading = Make ("loading camera", 0, 0, -10);
		// Switched off before its components are added: AddComponent calls OnEnable only on an
		// active object, so these scripts first get OnEnable when SetActive(true) turns this
		// object on.
		loading.SetActive (false);
		Camera loadCam = loading.AddComponent<Camera> ();
		loading.AddComponent<TextMesh> ();
		text countdown = loading.AddComponent<text> ();
		loading.AddComponent<camloading> ();

		fight = Make ("fight camera", 0, 0, -10);
		fight.SetActive (false);
		Camera fightCam = fight.AddComponent<Camera> ();
		fight.AddComponent<NewBehaviourScript9> ();
		// The countdown can be given the fight camera only here, after that camera exists.
		countdown.camload = loadCam;
		countdown.maincam = fightCam;

		// Each button box is 0.8 wide, centred at x 0.5 or -0.5, y 2, so the two span 0.1..0.9 and
		// -0.9..-0.1 and never overlap. The tests click these centres.
		ironstart ironButton = Box (Make ("iron button", 0.5f, 2, 0), 0.8f, 0.8f, 1).AddComponent<ironstart> ();
		ironButton.cam = loadCam;
		ironButton.cam1 = menuCam;
		spiderstart spiderButton = Box (Make ("spider button", -0.5f, 2, 0), 0.8f, 0.8f, 1).AddComponent<spiderstart> ();
		spiderButton.cam = loadCam;
		spiderButton.cam1 = menuCam;

		clock = Make ("clock", 0, 1.6f, -7);
		clock.AddComponent<TextMesh> ();
		levelLabel = Make ("level", 0, 1.4f, -7);
		levelLabel.AddComponent<TextMesh> ();
		levelLabel.AddComponent<leveltext> ();
		// Spider lives sit at x -0.6, -0.7, -0.8 and iron lives at 0.6, 0.7, 0.8. Only the spider
		// lives carry a script.
		for (int i = 0; i < 3; i++) {
			spiderLives[i] = Make ("spider life " + (i + 1), -0.6f - 0.1f * i, 1.2f, -7);
			spiderLives[i].AddComponent<spidermanlifes> ();
			ironLives[i] = Make ("iron life " + (i + 1), 0.6f + 0.1f * i, 1.2f, -7);
		}
		timer clockScript = clock.AddComponent<timer> ();
		clockScript.spiderlifes1 = spiderLives[0];
		clockScript.spiderlifes2 = spiderLives[1];
		clockScript.spiderlifes3 = spiderLives[2];
		clockScript.ironlifes1 = ironLives[0];
		clockScript.ironlifes2 = ironLives[1];
		clockScript.ironlifes3 = ironLives[2];
		clockScript.camload = loadCam;
		clockScript.maincam = fightCam;
		clockScript.leveltext = levelLabel;

		// Punches fly at two heights, so that they pass each other; the heroes and the shields
		// are tall enough for both.
		spider = Box (Make ("Spiderman1", -0.88f, 0.65f, -7.1f), 0.3f, 0.6f, 0.5f);
		spiderHand = Make ("spider hand", -0.7f, 0.6523681f, -7.137344f);
		NewBehaviourScript1 spiderScript = spider.AddComponent<NewBehaviourScript1> ();
		spiderScript.handsp = spiderHand;
		// Prefab objects are inactive, so they never run or collide. Instantiate makes active
		// copies named "<name>(Clone)", and Show and the tests count those copies.
		spiderScript.istos = Prefab ("amyna spiderman", 0.1f, 0.6f, 0.5f);
		spiderScript.istos.AddComponent<amynaspider> ();
		GameObject spiderPunch = Prefab ("spider punch", 0.1f, 0.1f, 0.1f);
		spiderPunch.AddComponent<NewBehaviourScript3> ();
		// The launcher gets the prefab's Rigidbody. Instantiate on a component returns the copy's
		// component of the same type, so each launched punch is a body that Frame moves and tests
		// for contact.
		Make ("spider launcher", -0.3f, 0.6f, -7.1f).AddComponent<NewBehaviourScript2> ().istos = spiderPunch.AddComponent<Rigidbody> ();
		spiderHead = Make ("spider head", -0.88f, 0.81f, -7.04f);
		spiderHead.AddComponent<NewBehaviourScript7> ();

		iron = Box (Make ("Iron_man_mark_II1", 0.86f, 0.69f, -7.1f), 0.3f, 0.6f, 0.5f);
		ironHand = Make ("iron hand", 0.7f, 0.6886338f, -7.167874f);
		NewBehaviourScript5 ironScript = iron.AddComponent<NewBehaviourScript5> ();
		ironScript.handsp = ironHand;
		ironScript.istos = Prefab ("amyna iron man", 0.1f, 0.6f, 0.5f);
		ironScript.istos.AddComponent<amynaironman> ();
		GameObject ironPunch = Prefab ("iron punch", 0.1f, 0.1f, 0.1f);
		ironPunch.AddComponent<NewBehaviourScript6> ();
		Make ("iron launcher", 0.3f, 0.75f, -7.1f).AddComponent<NewBehaviourScript8> ().istos = ironPunch.AddComponent<Rigidbody> ();
		ironHead = Make ("iron head", 0.86f, 0.85f, -7.06f);
		ironHead.AddComponent<NewBehaviourScript4> ();

		spiderBar = Make ("spider stamina", -0.9f, 1.1f, -7);
		spiderBar.AddComponent<staminaspider> ();
		ironBar = Make ("iron stamina", 0.9f, 1.1f, -7);
		ironBar.AddComponent<staminairon> ();
		hint = Make ("hint", 0, 0.3f, -7);
		hint.AddComponent<TextMesh> ();
		hint.AddComponent<odigiestext> ();

		// The five blank sprites are named "backdrop 1".."backdrop 5"; Show prints whichever one
		// the renderer holds.
		backdrop = Make ("backdrop", 0, 0, 0);
		backdrop.AddComponent<SpriteRenderer> ();
		sprite art = backdrop.AddComponent<sprite> ();
		art.sp1 = Blank (1);
		art.sp2 = Blank (2);
		art.sp3 = Blank (3);
		art.sp4 = Blank (4);
		art.sp5 = Blank (5);
	}

	/// <summary>
	/// The GameObject constructor appends the object to GameObject.scene. Creation order is
	/// therefore the order in which Frame runs scripts and Camera.main searches.
	/// </summary>
	static GameObject Make (string name, float x, float y, float z) {
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	/// <summary>
	/// The size is the box's full extent, centred on the object's position.
	/// </summary>
	static GameObject Box (GameObject g, float x, float y, float z) {
		g.AddComponent<Collider> ().size = new Vector3 (x, y, z);
		return g;
	}

	/// <summary>
	/// Switched off before Box adds the collider, so no component of a prefab gets OnEnable, and
	/// Behaviours and Active skip it.
	/// </summary>
	static GameObject Prefab (string name, float x, float y, float z) {
		GameObject g = new GameObject (name);
		g.SetActive (false);
		return Box (g, x, y, z);
	}

	static Sprite Blank (int level) {
		Sprite s = new Sprite ();
		s.name = "backdrop " + level;
		return s;
	}

	/// <summary>
	/// Works on a copy of the scene list, so objects that scripts create or destroy this frame do
	/// not upset the loops. Objects created this frame first run in the next one.
	/// </summary>
	public void Frame () {
		List<GameObject> objects = new List<GameObject> (GameObject.scene);
		foreach (MonoBehaviour b in Behaviours (objects))
			if (started.Add (b))
				Call (b, "Start");
		foreach (MonoBehaviour b in Behaviours (objects))
			if (started.Contains (b))
				Call (b, "Update");
		// Colliders are gathered once, after every Update and before any body moves.
		List<Collider> colliders = Active<Collider> ();
		foreach (Rigidbody body in Active<Rigidbody> ()) {
			// The bool operator is false once the object is destroyed. An earlier body's
			// OnCollisionEnter may have destroyed this one during this loop.
			if (!body.gameObject)
				continue;
			// One Euler step: a velocity of 3 along x moves the body 0.05 each frame.
			body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			HashSet<Collider> met;
			if (!touching.TryGetValue (body, out met))
				touching[body] = met = new HashSet<Collider> ();
			foreach (Collider other in colliders) {
				if (!Meets (body.collider, other))
					met.Remove (other);
				else if (met.Add (other)) {
					Collision collision = new Collision ();
					collision.gameObject = other.gameObject;
					// Every component on the body's object whose method has this name gets the
					// collision, private methods included.
					body.gameObject.SendMessage ("OnCollisionEnter", collision);
					// The handler may destroy the body itself; if it does, the remaining colliders
					// are not checked.
					if (!body.gameObject)
						break;
				}
			}
		}
	}

	/// <summary>
	/// The object's own bool is checked for each component, so an object destroyed while its
	/// scripts run yields nothing more. Components are snapshotted per object.
	/// </summary>
	static IEnumerable<MonoBehaviour> Behaviours (List<GameObject> objects) {
		foreach (GameObject g in objects)
			foreach (Component c in g.components.ToArray ())
				if (g && g.activeSelf && c is MonoBehaviour)
					yield return (MonoBehaviour)c;
	}

	/// <summary>
	/// Gives the first component of type T from each active object in the scene.
	/// </summary>
	static List<T> Active<T> () where T : Component {
		return GameObject.scene.Where (g => g.activeSelf && g.GetComponent (typeof(T)) != null).Select (g => (T)g.GetComponent (typeof(T))).ToList ();
	}

	/// <summary>
	/// Boxes meet when their centres are within half the summed sizes on every axis, and touching
	/// counts. A 0.1 punch and a 0.3-wide hero meet when their x centres are 0.2 or less apart.
	/// </summary>
	static bool Meets (Collider a, Collider b) {
		Vector3 d = a.transform.position - b.transform.position, reach = (a.size + b.size) * 0.5f;
		return a != b && b.gameObject && Math.Abs (d.x) <= reach.x && Math.Abs (d.y) <= reach.y && Math.Abs (d.z) <= reach.z;
	}

	/// <summary>
	/// Looks the method up by reflection, private methods included; a behaviour without it is
	/// skipped.
	/// </summary>
	static void Call (MonoBehaviour b, string method) {
		MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null)
			m.Invoke (b, null);
	}

	/// <summary>
	/// Below half a frame (about 0.0083 s) this rounds to zero frames, and nothing runs.
	/// </summary>
	public void Wait (float seconds) {
		for (int i = (int)Math.Round (seconds / frame); i > 0; i--)
			Frame ();
	}

	/// <summary>
	/// The mouse pressed at a screen point for a frame, released the next.
	/// </summary>
	public void Click (float x, float y) {
		// Each mouse flag is set for exactly one frame, so scripts see a press and then a release.
		Input.mousePosition = new Vector3 (x, y, 0);
		Input.mouseDown = true;
		Frame ();
		Input.mouseDown = false;
		Input.mouseUp = true;
		Frame ();
		Input.mouseUp = false;
	}

	/// <summary>
	/// One finger at a screen point: Began for a frame, Ended the next.
	/// </summary>
	public void Tap (float x, float y) {
		// A new Touch has phase Began, the enum's zero value. The second frame reuses the same
		// position with Ended.
		Touch touch = new Touch ();
		touch.position = new Vector2 (x, y);
		Input.touches = new Touch[] { touch };
		Frame ();
		touch.phase = TouchPhase.Ended;
		Input.touches = new Touch[] { touch };
		Frame ();
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// Two fingers down, both Began, for a frame.
	/// </summary>
	public void Tap2 () {
		// Two default touches, both Began at (0, 0).
		Input.touches = new Touch[2];
		Frame ();
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// Runs one command line; false when it cannot be read.
	/// </summary>
	public bool Do (string command) {
		// A null separator array splits on any whitespace. The point is parsed before the length
		// is checked, and it counts only when there are exactly three words.
		string[] w = command.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		bool point = w.Length == 3 && Number (w[1], out x) && Number (w[2], out y);
		if (w.Length == 0)
			return false;
		else if (w[0] == "click" && point)
			Click (x, y);
		else if (w[0] == "tap" && point)
			Tap (x, y);
		else if (w[0] == "tap2" && w.Length == 1)
			Tap2 ();
		else if (w[0] == "wait" && w.Length == 2 && Number (w[1], out x))
			Wait (x);
		else if (w[0] == "send" && w.Length >= 3 && GameObject.Find (string.Join (" ", w, 1, w.Length - 2)) != null)
			GameObject.Find (string.Join (" ", w, 1, w.Length - 2)).SendMessage (w[w.Length - 1]);
		else
			return false;
		return true;
	}

	static bool Number (string s, out float f) {
		// The invariant culture makes "0.5" parse the same way whatever the machine's locale is.
		return float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
	}

	public static string Text (GameObject g) {
		// The object must carry a TextMesh.
		return ((TextMesh)g.GetComponent (typeof(TextMesh))).text;
	}

	/// <summary>
	/// One line of what the screen shows.
	/// </summary>
	public string Show () {
		// The camera shown is the first active one, checked in the order menu, loading, fight. The
		// hint is tested with its bool because scripts may destroy it.
		Sprite art = ((SpriteRenderer)backdrop.GetComponent (typeof(SpriteRenderer))).sprite;
		return string.Format (CultureInfo.InvariantCulture,
			"{0} | {1} | clock {2} | {3} | stamina iron {4:0.000} spider {5:0.000} | lives iron {6} spider {7} | {8} | {9} | shields {10} punches {11}",
			menu.activeSelf ? "menu" : loading.activeSelf ? "loading" : fight.activeSelf ? "fight" : "no camera",
			Text (loading), Text (clock), Text (levelLabel), ironBar.transform.localScale.x, spiderBar.transform.localScale.x,
			ironLives.Count (g => g.activeSelf), spiderLives.Count (g => g.activeSelf), art ? art.name : "no backdrop",
			hint ? "hint: " + Text (hint).Replace ("\n", " / ") : "hint gone",
			GameObject.scene.Count (g => g.name.StartsWith ("amyna") && g.name.EndsWith ("(Clone)")), GameObject.scene.Count (g => g.name.EndsWith ("punch(Clone)")));
	}
}
