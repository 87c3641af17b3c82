using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Builds the scene in code as the scene file wires it: the intro, the burger carrying its trigger
// script, SCORE and burgeraorato, an inactive object for each GameObject field, and the camera.
public class scene {
	public readonly MonoBehaviour trigger;
	public readonly burgeraorato aorato;
	public readonly camerastable camera;
	readonly Func<Collider, IEnumerator> enter;
	readonly List<GameObject> wired = new List<GameObject>();

	public scene (bool second = false) {
		new GameObject("intro").AddComponent<highscoreintro>().Start();
		GameObject burger = new GameObject("burger");
		burger.transform.position = new Vector3(1038.785f, 0, 100);
		if (second) {
			burgertrigger2 script = burger.AddComponent<burgertrigger2>();
			enter = script.OnTriggerEnter;
			trigger = script;
		}
		else {
			burgertrigger script = burger.AddComponent<burgertrigger>();
			enter = script.OnTriggerEnter;
			trigger = script;
			script.Start();
		}
		burger.AddComponent<SCORE>().Start();
		aorato = burger.AddComponent<burgeraorato>();
		wire(trigger);
		wire(aorato);
		if (this["ham1"] != null)
			this["ham1"].transform.position = new Vector3(1040, 0.5f, 100);
		camera = new GameObject("camera").AddComponent<camerastable>();
		camera.Start();
	}

	void wire (MonoBehaviour script) {
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (field.FieldType != typeof(GameObject) && field.FieldType != typeof(Transform))
				continue;
			GameObject marker = new GameObject(field.Name);
			marker.SetActive(false);
			marker.AddComponent<Rigidbody>();
			field.SetValue(script, field.FieldType == typeof(Transform) ? marker.transform : marker);
			wired.Add(marker);
		}
	}

	// The object wired to the field of that name.
	public GameObject this[string field] {
		get { return wired.Find(g => g.name == field); }
	}

	// The burger touches an object of that name and tag, and the engine starts OnTriggerEnter.
	public GameObject hit (string name, string tag = "Untagged") {
		GameObject other = new GameObject(name) { tag = tag };
		trigger.StartCoroutine(enter(other.AddComponent<Collider>()));
		return other;
	}

	// What a player would see: the score, the bonus, the markers shown, the ham's fall, the camera's x
	// and the timer clone's position while one exists.
	public string state () {
		Vector3? timer = GameObject.Find("timerpikla(Clone)")?.transform.position;
		return "score " + SCORE.score + (burgertrigger.winner ? " bonus" : "")
			+ string.Concat(wired.Where(g => g.activeSelf).Select(g => " " + g.name))
			+ (this["ham"]?.rigidbody.useGravity == true ? " ham falls" : "")
			+ " camera x " + camera.transform.position.x
			+ (timer is Vector3 at ? " timer " + at.x + " " + at.y + " " + at.z : "");
	}
}
