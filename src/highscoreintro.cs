using UnityEngine;

[System.Serializable]
public class highscoreintro : MonoBehaviour {
	public static float highscore1;

	public virtual void Start () {
		// Loaded from the key burgertrigger saves under, so a lower score after a restart does not
		// overwrite the stored best.
		highscore1 = PlayerPrefs.GetFloat("highscore");
	}
}
