using UnityEngine;
using System.Collections;

[System.Serializable]
public class burgeraorato : MonoBehaviour {
	public GameObject tomatomarker;
	// Set by burgertrigger when a tomato is taken outside the pickle bonus.
	[System.NonSerialized]
	public static bool tomato;

	public virtual void Update () {
		if (tomato) {
			tomato = false;
			StartCoroutine(ShowTomato());
		}
	}

	public virtual IEnumerator ShowTomato () {
		tomatomarker.SetActive(true);
		yield return new WaitForSeconds(2);
		tomatomarker.SetActive(false);
	}
}
