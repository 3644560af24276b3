// The start: a console host that does the engine's part, builds levels 0 and 3 and runs a frame
// after each command read from standard input, printing what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Program
{
	/// <summary>
	/// Length of one frame in seconds, given to Application.RunFrame; "wait 0.5" becomes
	/// Math.Round(0.5 / 0.02) = 25 frames.
	/// </summary>
	const float FrameLength = 0.02f;
	/// <summary>
	/// Floor objects keyed by tag, filled by BuildLevel(3); "walk" looks the tag up here, and a tag
	/// that isn't present throws KeyNotFoundException.
	/// </summary>
	static Dictionary<string, GameObject> floors = new Dictionary<string, GameObject>();
	/// <summary>
	/// floor is the object the player touched in the last frame and nextFloor the one set by
	/// "walk"; Collide compares the two.
	/// </summary>
	static GameObject player, floor, nextFloor;
	static Rigidbody body;
	/// <summary>
	/// Screens are printed only when they differ from the previous one, so repeated frames with the
	/// same GUI print nothing.
	/// </summary>
	static string lastScreen;

	public static void Main()
	{
		// Makes float.Parse accept "0.5" and makes numbers print with a dot whatever the machine's
		// locale is.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		BuildLevel(0);
		string line;
		// ReadLine gives null once standard input is closed, which ends the host after the last
		// command.
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Every command runs one frame, but "wait" runs its own count instead, which can be
			// zero: "wait 0.005" rounds 0.25 down to 0 frames.
			int frames = 1;
			switch (w.Length == 0 ? "" : w[0])
			{
				case "click": Input.click = new Vector2(float.Parse(w[1]), float.Parse(w[2])); break;
				// down is cleared at the end of each frame, so "release" only needs to remove the
				// held entry.
				case "press": Input.held.Add(w[1]); Input.down.Add(w[1]); break;
				case "release": Input.held.Remove(w[1]); break;
				case "turn": Camera.main.transform.rotation = Quaternion.Euler(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3])); break;
				case "walk":
					// "walk" with no tag sets null, so the player leaves its floor on the next
					// frame.
					nextFloor = w.Length > 1 ? floors[w[1]] : null;
					if (w.Length > 2) body.velocity = new Vector3(0, 0, float.Parse(w[2]));
					break;
				// First throws unless an object named Menu exists, which only BuildLevel(0)
				// creates.
				case "lang": GameObject.scene.First(g => g.name == "Menu").SendMessage("ChangeLanguage", w[1]); break;
				case "wait": frames = (int)Math.Round(float.Parse(w[1]) / FrameLength); break;
				default: Console.WriteLine("unknown command: " + line); break;
			}
			// A quit stops the loop at once, so any commands or frames that remain are never run.
			for (int i = 0; i < frames; i++)
				if (Frame()) return;
		}
	}

	// Runs one frame and prints what changed; true when the game asked to quit.
	static bool Frame()
	{
		// Takes a snapshot of the values before the frame, so the lines below print only what the
		// frame changed.
		int level = Application.loadedLevel, quality = QualitySettings.GetQualityLevel();
		float volume = AudioListener.volume;
		int objects = GameObject.scene.Count;
		Application.RunFrame(FrameLength, Collide);
		// New objects are appended to the scene; a level load empties it.
		foreach (Rigidbody b in GameObject.scene.Skip(objects).Select(g => g.GetComponent(typeof(Rigidbody))).OfType<Rigidbody>())
			Console.WriteLine("spawned " + b.gameObject.name + " at " + b.transform.position + " moving " + b.velocity);
		string screen = "screen: " + string.Join(" | ", GUI.screen);
		if (screen != lastScreen) Console.WriteLine(lastScreen = screen);
		if (volume != AudioListener.volume) Console.WriteLine("volume " + AudioListener.volume);
		if (quality != QualitySettings.GetQualityLevel()) Console.WriteLine("quality " + QualitySettings.GetQualityLevel());
		if (level != Application.loadedLevel)
		{
			Console.WriteLine("level " + Application.loadedLevel);
			BuildLevel(Application.loadedLevel);
		}
		if (Application.quitRequested) Console.WriteLine("quit");
		return Application.quitRequested;
	}

	// The player's contacts, sent before Update: exit the old floor, enter the new one, then stay.
	static void Collide()
	{
		// For "walk Wood" followed by "wait 0.06", the first frame sends OnCollisionEnter and the
		// next two send OnCollisionStay. A later "walk" then sends OnCollisionExit once.
		if (nextFloor != floor)
		{
			if (floor != null) player.SendMessage("OnCollisionExit", new Collision { gameObject = floor });
			floor = nextFloor;
			if (floor != null) player.SendMessage("OnCollisionEnter", new Collision { gameObject = floor });
		}
		else if (floor != null) player.SendMessage("OnCollisionStay", new Collision { gameObject = floor });
	}

	static void BuildLevel(int level)
	{
		// Only levels 0 and 3 get any objects; any other level leaves the scene empty.
		if (level == 0) new GameObject("Menu").AddComponent<MainMenu>().ismainmenu = true;
		if (level != 3) return;
		// The tag lets Camera.main find this object.
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 1, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<Look01>();
		Cur cur = camera.AddComponent<Cur>();
		GameObject bullet = new GameObject("Bullet");
		// Taking the template out of the scene means it never gets Start or Update messages, is
		// never raycast, and is never reported as spawned; only its clones are.
		GameObject.scene.Remove(bullet);
		cur.Bullet = bullet.AddComponent<Rigidbody>();
		cur.Bullet_Target = new GameObject("Muzzle").transform;
		cur.Bullet_Target.position = new Vector3(0.5f, 0.8f, 0.3f);
		new GameObject("FireButton").AddComponent<Fire>();
		NotificationCenter.DefaultCenter().AddObserver(new GameObject("Listener").AddComponent<Listener>(), "CheckFireSemi");
		player = new GameObject("Player");
		body = player.AddComponent<Rigidbody>();
		player.AddComponent<RigidController>();
		FootStepsRigidbody steps = player.AddComponent<FootStepsRigidbody>();
		steps.concrete = Clips("concrete");
		steps.wood = Clips("wood");
		steps.dirt = Clips("dirt");
		steps.metal = Clips("metal");
		// The Untagged floor covers a surface that has no footstep tag of its own.
		foreach (string tag in new[] { "Concrete", "Wood", "Dirt", "Metal", "Untagged" })
			floors[tag] = new GameObject(tag + " floor") { tag = tag };
		// Every sphere sits at the camera's height of 1. Facing +z, the ray from (0,1,0) hits K1
		// at distance 5. Turned 90 degrees about y it hits map at distance 3.5, and turned 180
		// degrees it hits KK at 6.5.
		Sphere("K1", 0, 5.5f);
		Sphere("map", 4, 0);
		Sphere("KK", 0, -7);
		Sphere("Bomb", -3, 0);
	}

	/// <summary>
	/// Two clips for each surface, such as "wood1" and "wood2", whose names appear in the "plays"
	/// lines.
	/// </summary>
	static AudioClip[] Clips(string surface)
	{
		return new[] { new AudioClip { name = surface + "1" }, new AudioClip { name = surface + "2" } };
	}

	static void Sphere(string name, float x, float z)
	{
		new GameObject(name).AddComponent<SphereCollider>().transform.position = new Vector3(x, 1, z);
	}
}

/// <summary>
/// Registered for "CheckFireSemi"; the notification center calls this method by name, passing the
/// posting component.
/// </summary>
public class Listener : MonoBehaviour
{
	public virtual void CheckFireSemi(Component sender)
	{
		Console.WriteLine(gameObject.name + " got CheckFireSemi from " + sender.gameObject.name);
	}
}
