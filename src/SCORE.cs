using UnityEngine;

[System.Serializable]
public class SCORE : MonoBehaviour {
	public static int score;

	public virtual void Start () {
		// Reset on scene load, since a static value survives Application.LoadLevel.
		score = 0;
	}
}
