/*
 * Reacts to objects entering this trigger by their name. Food items add to the shared score.
 * Hazard items either end the run or, while the static winner flag is set, score points instead.
 * The pickle branch sets winner for three seconds and spawns timerpikla, and that is what turns
 * hazards into points. Ending a run makes ham fall, waits two seconds, saves a higher score under
 * the "highscore" key and loads the menuburger scene. Each entry runs as its own coroutine, so
 * several branches can be waiting at the same time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class burgertrigger : MonoBehaviour {
	/// <summary>
	/// Prefab cloned once each time a pickle opens a winner window.
	/// </summary>
	public Transform timerpikla;
	/// <summary>
	/// Reference point that each scoring hazard prop is moved back to after its short drop.
	/// </summary>
	public GameObject ham1;
	public GameObject Bun;
	public GameObject egg;
	public GameObject cheese;
	public GameObject tomato;
	public GameObject pickle;
	public GameObject Bun2;
	public GameObject knife;
	public GameObject knife2;
	/// <summary>
	/// Static, so every instance shares it; it is true only during the three seconds after a
	/// pickle, when hazards score instead of ending the run.
	/// </summary>
	[System.NonSerialized]
	public static bool winner;
	/// <summary>
	/// Its rigidbody gravity flag doubles as a game-over marker: it is switched on when a run ends,
	/// and tomatoes only score while it is still off.
	/// </summary>
	public GameObject ham;
	public GameObject toast;
	public GameObject toast2;
	public GameObject torch;
	public GameObject spatula;
	public GameObject spot;
	public GameObject spatula2;
	public GameObject rollingpin;
	public GameObject rollingpin2;
	public GameObject KITC_KNIFE;
	public GameObject KITC_KNIFE2;
	public GameObject chopstcicks;
	public GameObject chopstcicks2;
	public GameObject meat1;

	/// <summary>
	/// Clears winner because a static value outlives scene reloads, so a window still open when the
	/// menu scene loaded would otherwise carry into the next run.
	/// </summary>
	public virtual void Start () {
		winner = false;
	}

	/// <summary>
	/// Unity runs this as a coroutine for each collider that enters. Branches are tested in order
	/// on the collider's name, and the fence1 branch tests its tag instead, so the first match
	/// decides what happens.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider other) {
		if (other.name == "egg") {
			Destroy(other.gameObject);
			SCORE.score += 1;
			egg.SetActive(true);
			// Shows the egg marker for two seconds; a second egg arriving meanwhile starts its own
			// wait, and the earlier coroutine hides the marker when its own two seconds end.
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
			// Tomatoes are collected only while ham has gravity off, that is, before a game-over
			// branch has started ham falling.
			if (!ham.rigidbody.useGravity) {
				Destroy(other.gameObject);
				SCORE.score += 1;
				// Outside a winner window the tomato also sets the static tomato flag on
				// burgeraorato.
				if (!winner)
					burgeraorato.tomato = true;
			}
		}
		else if (other.tag == "fence1")
			SCORE.score += 3;
		else if (other.name == "pickle") {
			// Only a pickle outside a window opens one; a pickle arriving during a window just
			// scores and is destroyed.
			if (!winner) {
				SCORE.score += 1;
				Destroy(other.gameObject);
				pickle.SetActive(true);
				winner = true;
				// Spawns the timer at fixed x 1039.6 and y 0.01006, 60 units ahead of this object
				// on z, turned 90 degrees about y; with this object at z 100 it lands at z 160.
				Instantiate(timerpikla, new Vector3(1039.6f, 0.01006f, transform.position.z + 60), Quaternion.Euler(0,90,0));
				// Winner is cleared after three seconds even if more pickles arrive, since the
				// else branch does not extend the window.
				yield return new WaitForSeconds(3);
				winner = false;
				pickle.SetActive(false);
			}
			else{
				SCORE.score += 1;
				Destroy(other.gameObject);
			}
		}
		else if (other.name == "Bun") {
			// Outside a window a bun ends the run; inside one it is destroyed, scores 3 and drops
			// the Bun2 prop briefly.
			if (!winner) {
				Bun.SetActive(true);
				// Letting ham fall is the visible game-over cue, and it also stops later tomatoes
				// from scoring.
				ham.rigidbody.useGravity = true;
				yield return new WaitForSeconds(2);
				// The saved best is written only when the current score beats it, so this code
				// never lowers it.
				if (highscoreintro.highscore1 < SCORE.score) 
		{
			highscoreintro.highscore1 = SCORE.score;
			PlayerPrefs.SetFloat("highscore", highscoreintro.highscore1);
		}
		 // Loading the menu scene destroys this object, so the coroutine ends here.
		 Application.LoadLevel ("menuburger");
			}
			else {
				Destroy(other.gameObject);
				SCORE.score += 3;
				Bun2.SetActive(true);
				// The prop is shown with gravity on for half a second so it visibly falls, then
				// hidden with gravity off again.
				Bun2.rigidbody.useGravity = true;
				yield return new WaitForSeconds(.5f);
				Bun2.SetActive(false);
				Bun2.rigidbody.useGravity = false;
			
		// The three steps below move the hidden prop back to ham1's position, offset by -1.1729 on
		// x and +0.01347 on z, ready for its next drop. Each step rereads the position, so the
		// result equals one combined assignment: with ham1 at (1040, 0.5, 200) the prop ends at
		// (1038.8271, 0.5, 200.01347).
		Vector3 position = Bun2.transform.position;           
		position.x = ham1.transform.position.x-1.1729f;          
		Bun2.transform.position = position;   
		               
		position = Bun2.transform.position;           
		position.y = ham1.transform.position.y;          
		Bun2.transform.position = position;   
		               
		position = Bun2.transform.position;           
		position.z = ham1.transform.position.z + 0.01347f;          
		Bun2.transform.position = position;   
			}
		}
	else if (other.name == "knife") {
			// Same pattern as Bun: knife2 is shown on game over, and knife is the prop dropped for
			// 2 points during a window.
			if (!winner) {
				knife2.SetActive(true);
				ham.rigidbody.useGravity = true;
				yield return new WaitForSeconds(2);
				if (highscoreintro.highscore1 < SCORE.score) 
		{
			highscoreintro.highscore1 = SCORE.score;
			PlayerPrefs.SetFloat("highscore", highscoreintro.highscore1);
		}
		 Application.LoadLevel ("menuburger");
			}
			else {
				SCORE.score += 2;
				Destroy(other.gameObject);
				knife.SetActive(true);
				knife.rigidbody.useGravity = true;
				yield return new WaitForSeconds(.5f);
				knife.SetActive(false);
				knife.rigidbody.useGravity = false;
			
		Vector3 position = knife.transform.position;           
		position.x = ham1.transform.position.x-1.1729f;          
		knife.transform.position = position;   
		               
		position = knife.transform.position;           
		position.y = ham1.transform.position.y;          
		knife.transform.position = position;   
		               
		position = knife.transform.position;           
		position.z = ham1.transform.position.z + 0.01347f;          
		knife.transform.position = position;   
			}
		}
		else if (other.name == "chopstcicks") {
			// Here chopstcicks is shown on game over, and chopstcicks2 is the prop dropped for 2
			// points.
			if (!winner) {
				chopstcicks.SetActive(true);
				ham.rigidbody.useGravity = true;
				yield return new WaitForSeconds(2);
				if (highscoreintro.highscore1 < SCORE.score) 
		{
			highscoreintro.highscore1 = SCORE.score;
			PlayerPrefs.SetFloat("highscore", highscoreintro.highscore1);
		}
		 Application.LoadLevel ("menuburger");
			}
			else {
				SCORE.score += 2;
				Destroy(other.gameObject);
				chopstcicks2.SetActive(true);
				chopstcicks2.rigidbody.useGravity = true;
				yield return new WaitForSeconds(.5f);
				chopstcicks2.SetActive(false);
				chopstcicks2.rigidbody.useGravity = false;
			
		Vector3 position = chopstcicks2.transform.position;           
		position.x = ham1.transform.position.x-1.1729f;          
		chopstcicks2.transform.position = position;   
		               
		position = chopstcicks2.transform.position;           
		position.y = ham1.transform.position.y;          
		chopstcicks2.transform.position = position;   
		               
		position = chopstcicks2.transform.position;           
		position.z = ham1.transform.position.z + 0.01347f;          
		chopstcicks2.transform.position = position;   
			}
		}
		else if (other.name == "KITC_KNIFE") {
			// KITC_KNIFE2 marks the game over, and KITC_KNIFE drops for 2 points during a window.
			if (!winner) {
				KITC_KNIFE2.SetActive(true);
				ham.rigidbody.useGravity = true;
				yield return new WaitForSeconds(2);
				if (highscoreintro.highscore1 < SCORE.score) 
		{
			highscoreintro.highscore1 = SCORE.score;
			PlayerPrefs.SetFloat("highscore", highscoreintro.highscore1);
		}
		 Application.LoadLevel ("menuburger");
			}
			else {
				SCORE.score += 2;
				Destroy(other.gameObject);
				KITC_KNIFE.SetActive(true);
				KITC_KNIFE.rigidbody.useGravity = true;
				yield return new WaitForSeconds(.5f);
				KITC_KNIFE.SetActive(false);
				KITC_KNIFE.rigidbody.useGravity = false;
			
		Vector3 position = KITC_KNIFE.transform.position;           
		position.x = ham1.transform.position.x-1.1729f;          
		KITC_KNIFE.transform.position = position;   
		               
		position = KITC_KNIFE.transform.position;           
		position.y = ham1.transform.position.y;          
		KITC_KNIFE.transform.position = position;   
		               
		position = KITC_KNIFE.transform.position;           
		position.z = ham1.transform.position.z + 0.01347f;          
		KITC_KNIFE.transform.position = position;   
			}
		}
		else if (other.name == "Torch") {
				// Torch ends the run even during a winner window because this branch has no winner
				// check, and the torch collider is left in place.
				torch.SetActive(true);
				ham.rigidbody.useGravity = true;
				yield return new WaitForSeconds(2);
				if (highscoreintro.highscore1 < SCORE.score) 
		{
			highscoreintro.highscore1 = SCORE.score;
			PlayerPrefs.SetFloat("highscore", highscoreintro.highscore1);
		}
		 Application.LoadLevel ("menuburger");
			}
		else if (other.name == "meat_01") {
				// meat_01 likewise always ends the run and leaves its collider in place.
				meat1.SetActive(true);
				ham.rigidbody.useGravity = true;
				yield return new WaitForSeconds(2);
				if (highscoreintro.highscore1 < SCORE.score) 
		{
			highscoreintro.highscore1 = SCORE.score;
			PlayerPrefs.SetFloat("highscore", highscoreintro.highscore1);
		}
		 Application.LoadLevel ("menuburger");
			}
		else if (other.name == "Pot") {
				// Pot always ends the run, but its collider is destroyed first; spot is the object
				// shown.
				Destroy(other.gameObject);
				spot.SetActive(true);
				ham.rigidbody.useGravity = true;
				yield return new WaitForSeconds(2);
				if (highscoreintro.highscore1 < SCORE.score) 
		{
			highscoreintro.highscore1 = SCORE.score;
			PlayerPrefs.SetFloat("highscore", highscoreintro.highscore1);
		}
		 Application.LoadLevel ("menuburger");
			}
		else if (other.name == "rollingpin") {
			// The rolling pin is destroyed in both cases; during a window it scores 3, like Bun.
			if (!winner) {
				Destroy(other.gameObject);
				rollingpin.SetActive(true);
				ham.rigidbody.useGravity = true;
				yield return new WaitForSeconds(2);
				if (highscoreintro.highscore1 < SCORE.score) 
		{
			highscoreintro.highscore1 = SCORE.score;
			PlayerPrefs.SetFloat("highscore", highscoreintro.highscore1);
		}
		 Application.LoadLevel ("menuburger");
			}
			else {
				Destroy(other.gameObject);
				SCORE.score += 3;
				rollingpin2.SetActive(true);
				rollingpin2.rigidbody.useGravity = true;
				yield return new WaitForSeconds(.5f);
				rollingpin2.SetActive(false);
				rollingpin2.rigidbody.useGravity = false;
		
		Vector3 position = rollingpin2.transform.position;           
		position.x = ham1.transform.position.x-1.1729f;          
		rollingpin2.transform.position = position;   
		               
		position = rollingpin2.transform.position;           
		position.y = ham1.transform.position.y;          
		rollingpin2.transform.position = position;   
		               
		position = rollingpin2.transform.position;           
		position.z = ham1.transform.position.z + 0.01347f;          
		rollingpin2.transform.position = position;   
			}
		}
	else if (other.name == "spatula" || other.name == "fork" || other.name == "ladle" || other.name == "spoon") {
			// The four utensil names share this branch and one pair of props: spatula is shown on
			// game over, and spatula2 is dropped for 2 points.
			if (!winner) {
				Destroy(other.gameObject);
				spatula.SetActive(true);
				ham.rigidbody.useGravity = true;
				yield return new WaitForSeconds(2);
				if (highscoreintro.highscore1 < SCORE.score) 
		{
			highscoreintro.highscore1 = SCORE.score;
			PlayerPrefs.SetFloat("highscore", highscoreintro.highscore1);
		}
		 Application.LoadLevel ("menuburger");
			}
			else {
				Destroy(other.gameObject);
				SCORE.score += 2;
				spatula2.SetActive(true);
				spatula2.rigidbody.useGravity = true;
				yield return new WaitForSeconds(.5f);
				spatula2.SetActive(false);
				spatula2.rigidbody.useGravity = false;
		
		Vector3 position = spatula2.transform.position;           
		position.x = ham1.transform.position.x-1.1729f;          
		spatula2.transform.position = position;   
		               
		position = spatula2.transform.position;           
		position.y = ham1.transform.position.y;          
		spatula2.transform.position = position;   
		               
		position = spatula2.transform.position;           
		position.z = ham1.transform.position.z + 0.01347f;          
		spatula2.transform.position = position;   
			}
		}
	else if (other.name == "toast") {
			// Toast follows the same pattern, with toast2 dropped for 2 points during a window.
			if (!winner) {
				Destroy(other.gameObject);
				toast.SetActive(true);
				ham.rigidbody.useGravity = true;
				yield return new WaitForSeconds(2);
				if (highscoreintro.highscore1 < SCORE.score) 
		{
			highscoreintro.highscore1 = SCORE.score;
			PlayerPrefs.SetFloat("highscore", highscoreintro.highscore1);
		}
		 Application.LoadLevel ("menuburger");
			}
			else {
				Destroy(other.gameObject);
				SCORE.score += 2;
				toast2.SetActive(true);
				toast2.rigidbody.useGravity = true;
				yield return new WaitForSeconds(.5f);
				toast2.SetActive(false);
				toast2.rigidbody.useGravity = false;		
		Vector3 position = toast2.transform.position;           
		position.x = ham1.transform.position.x-1.1729f;          
		toast2.transform.position = position;   
		               
		position = toast2.transform.position;           
		position.y = ham1.transform.position.y;          
		toast2.transform.position = position;   
		               
		position = toast2.transform.position;           
		position.z = ham1.transform.position.z + 0.01347f;          
		toast2.transform.position = position;   
			}
		}
		else if (other.name == "Torch" || other.name == "toast" || other.name == "knife" || other.name == "Cylinder" || other.name == "spatula" || other.name == "Pot" || other.name == "fork" || other.name == "ladle" || other.name == "spoon")
			ham.rigidbody.useGravity = true;
	}
}
