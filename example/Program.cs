// The host's part, which Unity does for the game: lays out one level in code, as its scene would,
// and plays it on the UnityEngine stand-in from typed input, a line at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds one fixed level from code and plays it from console lines. Build fills the static scene
/// list and keeps the objects that Main's status line and the tests read in public fields. Main
/// runs a zero-length frame so every Start runs, then draws gizmos once. After that it turns each
/// line into Play's held names and frames and prints a status line, stopping once a level is
/// loaded.
/// </summary>
public class Program {
	public static GameObject camera, player, drill, roamer, signSprite;

	/// <summary>
	/// Every object gets a 1×1 collider, so the rows below, spaced two units apart, do not touch
	/// each other.
	/// </summary>
	static GameObject Make(string tag, float x, float y, bool trigger = false) {
		GameObject o = new GameObject();
		o.tag = tag;
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<Collider2D>().isTrigger = trigger;
		return o;
	}

	public static void Build() {
		camera = new GameObject();
		camera.AddComponent<Camera>().orthographicSize = 1.5f;
		player = Make("Player", 0, 0);
		CharacterControls controls = player.AddComponent<CharacterControls>();
		controls.Speed = 2;
		controls.Camera = camera;
		CharacterCollisions collisions = player.AddComponent<CharacterCollisions>();
		collisions.fogParticles = new GameObject();
		collisions.starfieldParticles = new GameObject();
		collisions.colorChangingLight = new GameObject();
		collisions.colorChangingLight.AddComponent<SpriteRenderer>();
		drill = Make("finishedDrillObject", 0, 2.5f);
		// Fourteen pickups at x = 2 to 28: three wires, three batteries, a motor, a base, five
		// utensils and the drill head.
		string[] parts = ("wireObject wireObject wireObject batteryObject batteryObject batteryObject motorObject drillBaseObject"
			+ " utensilObject utensilObject utensilObject utensilObject utensilObject RotateEffectAndDrillHead").Split(' ');
		for (int i = 0; i < parts.Length; i++) {
			Make(parts[i], 2 + 2 * i, 0, true).AddComponent<ShowColliders>();
		}
		string[] tiles = { "RotateEffect", "FogEffect", "StarfieldEffect", "ColorChangingEffect" };
		for (int i = 0; i < tiles.Length; i++) {
			Make(tiles[i], 2 + 2 * i, -3).AddComponent<ShowColliders>();
		}
		roamer = Make("Untagged", 0, -8);
		roamer.AddComponent<RoamingBehavior>();
		// The walls leave the roamer an open box from -2.5 to 2.5 across and -10.5 to -5.5 down.
		foreach (var (x, y, width, height) in new[] { (-3f, -8f, 1f, 5f), (3f, -8f, 1f, 5f), (0f, -5f, 7f, 1f), (0f, -11f, 7f, 1f) }) {
			Make("Untagged", x, y).GetComponent<Collider2D>().size = new Vector2(width, height);
		}
		GameObject sign = Make("Untagged", -2.5f, 0);
		sign.AddComponent<TBCollision>();
		signSprite = new GameObject();
		signSprite.AddComponent<SpriteRenderer>();
		// The picture has no collider; only this parent link ties it to the sign.
		signSprite.transform.parent = sign.transform;
	}

	/// <summary>Plays a line: the seconds, then the names held meanwhile, in frames of 0.02 s.</summary>
	public static void Play(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		// An empty line or unreadable seconds is ignored: no frame runs and the held names stay as
		// they were.
		if (words.Length == 0 || !float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			return;
		}
		Input.held = new HashSet<string>(words.Skip(1));
		Input.scroll = words.Contains("Scroll+") ? 1 : words.Contains("Scroll-") ? -1 : 0;
		// Frames are the seconds over 0.02, rounded: "1" plays 50, and "0.01" lands on 0.5, rounds
		// to even and plays none.
		for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++) {
			Engine.Frame(0.02f);
		}
	}

	static string Shown(GameObject o) {
		return o.activeSelf ? "shown" : "hidden";
	}

	static void Main() {
		Build();
		Engine.Frame(0);
		Engine.DrawGizmos();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Play(line);
			// LoadLevel has emptied the scene, so nothing is left to report.
			if (Application.loadedLevelName != null) {
				Console.WriteLine("loaded " + Application.loadedLevelName);
				return;
			}
			CharacterCollisions effects = player.GetComponent<CharacterCollisions>();
			GameObject light = effects.colorChangingLight;
			Vector3 p = player.transform.position, r = roamer.transform.position;
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "player ({0:0.00}, {1:0.00}) rotation {2:0.0} | camera {3} | fog {4} | starfield {5} | light {6} | drill {7} | sign {8} | roamer ({9:0.00}, {10:0.00})",
				p.x, p.y, player.transform.rotation.eulerAngles.z, camera.camera.orthographicSize, Shown(effects.fogParticles), Shown(effects.starfieldParticles),
				light.activeSelf ? "shown " + light.GetComponent<SpriteRenderer>().color : "hidden", Shown(drill), Shown(signSprite), r.x, r.y));
		}
	}
}
