/*
 * A simpler trigger that handles only the four food items. Each one is destroyed on entry, adds
 * one to the shared SCORE.score and shows its matching marker object for two seconds. Other
 * colliders are ignored, and nothing here ends a run or reads a winner flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class burgertrigger2 : MonoBehaviour {
	public GameObject egg;
	public GameObject cheese;
	public GameObject tomato;
	public GameObject pickle;

	public virtual IEnumerator OnTriggerEnter (Collider other) {
		if (other.name == "egg") {
			Destroy(other.gameObject);
			SCORE.score += 1;
			egg.SetActive(true);
			yield return new WaitForSeconds(2);
			egg.SetActive(false);
		}
		else if (other.name == "cheese") {
			Destroy(other.gameObject);
			SCORE.score += 1;
			cheese.SetActive(true);
			yield return new WaitForSeconds(2);
			cheese.SetActive(false);
		}
		else if (other.name == "tomato") {
			Destroy(other.gameObject);
			SCORE.score += 1;
			tomato.SetActive(true);
			yield return new WaitForSeconds(2);
			tomato.SetActive(false);
		}
		else if (other.name == "pickle") {
			Destroy(other.gameObject);
			SCORE.score += 1;
			pickle.SetActive(true);
			yield return new WaitForSeconds(2);
			pickle.SetActive(false);
		}
	}
}
