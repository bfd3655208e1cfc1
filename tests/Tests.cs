/*
 * Drives the example level through Program.Play and checks positions, inventory counts, the scene
 * list and printed text. The constructor empties the scene list, the loaded level name and the
 * inventory before Build, as these static values would carry over between tests. The seed makes
 * random draws repeat. One empty frame then runs every Start with no key held before.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// One short test a job, on the example's level, played in the stand-in's frames. The inventory and
// the scene are static, so the tests share one class and run one at a time, each from a new level
// and a first frame with nothing held.
public class Jobs {
	GameObject player;

	public Jobs() {
		Engine.objects.Clear();
		Application.loadedLevelName = null;
		InventoryController.wires = InventoryController.batteries = InventoryController.motors = 0;
		InventoryController.drillHead = InventoryController.drillBody = InventoryController.utensils = 0;
		Program.Build();
		player = Program.player;
		UnityEngine.Random.seed = 1;
		Program.Play("0.02");
	}

	void MoveTo(GameObject o) {
		player.transform.position = o.transform.position;
	}

	static StringWriter Capture() {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		return output;
	}

	[Fact]
	public void Walking() {
		// 50 frames at Speed 2 should move the player 2 units per held direction.
		Program.Play("1 Up Left");
		Assert.Equal(-2, player.transform.position.x, 3);
		Assert.Equal(2, player.transform.position.y, 3);
	}

	[Fact]
	public void Zoom() {
		Camera camera = Program.camera.camera;
		camera.orthographicSize = 1;
		// One frame of Scroll+ ends at 0.75 as five do, even while holding Up; five frames of
		// Scroll- take 2.5 to 2.75.
		Program.Play("0.1 Scroll+");
		Assert.Equal(0.75f, camera.orthographicSize);
		camera.orthographicSize = 1;
		Program.Play("0.02 Up Scroll+");
		Assert.Equal(0.75f, camera.orthographicSize);
		camera.orthographicSize = 2.5f;
		Program.Play("0.1 Scroll-");
		Assert.Equal(2.75f, camera.orthographicSize);
	}

	[Fact]
	public void PickingUp() {
		GameObject wire = GameObject.FindGameObjectWithTag("wireObject");
		MoveTo(wire);
		Program.Play("0.02 Space");
		Assert.Equal(1, InventoryController.wires);
		Assert.DoesNotContain(wire, Engine.objects);
		GameObject untagged = new GameObject();
		untagged.AddComponent<Collider2D>().isTrigger = true;
		MoveTo(untagged);
		// The empty frame releases Space, so the next press is new to GetKeyDown.
		Program.Play("0.02");
		Program.Play("0.02 Space");
		Assert.Equal(1, InventoryController.wires + InventoryController.batteries + InventoryController.motors
			+ InventoryController.drillHead + InventoryController.drillBody + InventoryController.utensils);
		Assert.Contains(untagged, Engine.objects);
	}

	[Fact]
	public void TheDrill() {
		// With the two utensils picked up below, these match the level's parts, five utensils
		// included; the first pickup is destroyed, so the tag search then finds another.
		InventoryController.wires = InventoryController.batteries = 3;
		InventoryController.motors = InventoryController.drillHead = InventoryController.drillBody = 1;
		InventoryController.utensils = 3;
		MoveTo(GameObject.FindGameObjectWithTag("utensilObject"));
		Program.Play("0.02 Space");
		Assert.False(Program.drill.activeSelf);
		MoveTo(GameObject.FindGameObjectWithTag("utensilObject"));
		Program.Play("0.02");
		StringWriter output = Capture();
		Program.Play("0.02 Space");
		Assert.True(Program.drill.activeSelf);
		Assert.Contains("Hurray you made the drill", output.ToString());
	}

	[Fact]
	public void Winning() {
		Program.drill.SetActive(true);
		MoveTo(Program.drill);
		// Touching the drill loads nothing until Space is held.
		Program.Play("0.1");
		Assert.Null(Application.loadedLevelName);
		Program.Play("0.02 Space");
		Assert.Equal("WinScreen", Application.loadedLevelName);
	}

	[Fact]
	public void Effects() {
		CharacterCollisions effects = player.GetComponent<CharacterCollisions>();
		MoveTo(GameObject.FindGameObjectWithTag("FogEffect"));
		Program.Play("0.04");
		Assert.True(effects.fogParticles.activeSelf);
		// The camera has no collider, so its spot is off every tile; fog lasts past 14.9 s but not
		// 15.1 s.
		MoveTo(Program.camera);
		Program.Play("14.9");
		Assert.True(effects.fogParticles.activeSelf);
		Program.Play("0.2");
		Assert.False(effects.fogParticles.activeSelf);

		MoveTo(GameObject.FindGameObjectWithTag("RotateEffect"));
		Program.Play("1.02");
		// 51 frames on the tile should leave the angle at 40, and 15 s off it at 0.
		Assert.Equal(40, player.transform.rotation.eulerAngles.z, 2);
		MoveTo(Program.camera);
		Program.Play("15");
		Assert.Equal(0, player.transform.rotation.eulerAngles.z);

		GameObject light = effects.colorChangingLight;
		MoveTo(GameObject.FindGameObjectWithTag("ColorChangingEffect"));
		Program.Play("0.04");
		Assert.True(light.activeSelf);
		Assert.Equal(0.7f, light.GetComponent<SpriteRenderer>().color.a);
		// Colours compare by all four fields; 100 frames, each after hiding the light, should give
		// five colours and never white at 0.7 alpha.
		HashSet<Color> colours = new HashSet<Color>();
		for (int draw = 0; draw < 100; draw++) {
			light.SetActive(false);
			Program.Play("0.02");
			colours.Add(light.GetComponent<SpriteRenderer>().color);
		}
		Assert.Equal(5, colours.Count);
		Assert.DoesNotContain(new Color(1, 1, 1, 0.7f), colours);
	}

	[Fact]
	public void Roaming() {
		Vector3 start = Program.roamer.transform.position;
		Program.Play("0.02");
		Vector3 moved = Program.roamer.transform.position;
		Assert.NotEqual(start, moved);
		MoveTo(Program.roamer);
		Program.Play("0.02");
		Vector3 back = Program.roamer.transform.position;
		// These reduce to back = start: a frame touching the player returns the roamer to where it
		// began.
		Assert.Equal(start.x - moved.x, back.x - moved.x, 4);
		Assert.Equal(start.y - moved.y, back.y - moved.y, 4);
	}

	[Fact]
	public void Sign() {
		GameObject sprite = Program.signSprite;
		MoveTo(sprite.transform.parent.gameObject);
		Program.Play("0.04 Space");
		Program.Play("3");
		// After a press, 3 s idle and a second press, the sprite shows, then hides between 4.8 s
		// and 5.2 s away.
		Program.Play("0.02 Space");
		Assert.True(sprite.activeSelf);
		MoveTo(Program.camera);
		Program.Play("4.8");
		Assert.True(sprite.activeSelf);
		Program.Play("0.4");
		Assert.False(sprite.activeSelf);
	}

	[Fact]
	public void ColliderGizmo() {
		StringWriter output = Capture();
		Engine.DrawGizmos();
		// Both sides format the position through the same Vector3.ToString, and the size is the
		// 1×1 collider default.
		Assert.Contains("DrawCube " + GameObject.FindGameObjectWithTag("wireObject").transform.position + " size (1, 1, 0) colour (255, 255, 0, 0.5)", output.ToString());
	}
}
