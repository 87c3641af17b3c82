using UnityEngine;
using Xunit;

// The scripts share static state (SCORE.score, burgertrigger.winner), so the tests stay in this one
// class, which xunit runs one test at a time.
public class jobs {
	/// <summary>
	/// Application.LoadLevel also sets loadedLevelName to "burger", so a later check for "burger"
	/// means that no hit in the test has loaded another level.
	/// </summary>
	public jobs () {
		// A fresh level: the last test's objects and coroutines are gone.
		Application.LoadLevel("burger");
	}

	[Fact]
	public void egg_and_cheese_score_and_show_their_marker_for_two_seconds () {
		scene s = new scene();
		foreach (string name in new[] { "egg", "cheese" }) {
			s.hit(name);
			Assert.True(s[name].activeSelf);
		}
		Assert.Equal(2, SCORE.score);
		// A two-second wait is due at exactly 2000 ms, and Advance resumes every routine due at or
		// before its end, so that wait finishes within this call.
		Time.Advance(2);
		Assert.False(s["egg"].activeSelf || s["cheese"].activeSelf);
		// Find only looks at live, active objects, so null means the hit object was destroyed or
		// made inactive.
		Assert.Null(GameObject.Find("egg"));
		Assert.Null(GameObject.Find("cheese"));
	}

	[Fact]
	public void tomato_scores_and_burgeraorato_shows_its_marker_for_two_seconds () {
		scene s = new scene();
		s.hit("tomato");
		Assert.Equal(1, SCORE.score);
		Assert.Null(GameObject.Find("tomato"));
		// Nothing runs frames here, so Update is called by hand to pick up the static flag that
		// the hit set.
		s.aorato.Update();
		Assert.False(burgeraorato.tomato);
		Assert.True(s["tomatomarker"].activeSelf);
		Time.Advance(2);
		Assert.False(s["tomatomarker"].activeSelf);
	}

	[Fact]
	public void fence_scores_three () {
		new scene().hit("fence", "fence1");
		Assert.Equal(3, SCORE.score);
	}

	[Fact]
	public void pickle_starts_a_three_second_bonus_and_spawns_the_timer_ahead () {
		scene s = new scene();
		s.hit("pickle");
		Assert.Equal(1, SCORE.score);
		Assert.True(burgertrigger.winner && s["pickle"].activeSelf);
		Vector3 at = GameObject.Find("timerpikla(Clone)").transform.position;
		// The tuple comparison checks the floats for exact equality, with no tolerance.
		Assert.Equal((1039.6f, 0.01006f, 160f), (at.x, at.y, at.z));
		Time.Advance(3);
		Assert.False(burgertrigger.winner || s["pickle"].activeSelf);
		Assert.Null(GameObject.Find("pickle"));
	}

	[Theory]
	[InlineData("Bun", "Bun")]
	[InlineData("knife", "knife2")]
	[InlineData("chopstcicks", "chopstcicks")]
	[InlineData("KITC_KNIFE", "KITC_KNIFE2")]
	[InlineData("rollingpin", "rollingpin")]
	[InlineData("spatula", "spatula")]
	[InlineData("fork", "spatula")]
	[InlineData("ladle", "spatula")]
	[InlineData("spoon", "spatula")]
	[InlineData("toast", "toast")]
	public void utensil_ends_the_run_and_a_beaten_best_is_saved (string name, string marker) {
		PlayerPrefs.SetFloat("highscore", 4);
		scene s = new scene();
		SCORE.score = 5;
		s.hit(name);
		Assert.True(s[marker].activeSelf && s["ham"].rigidbody.useGravity);
		// ToMs rounds, so the clock sits at exactly 1900 ms here. The level is expected to be
		// unchanged until the step to 2000 ms.
		Time.Advance(1.9f);
		Assert.Equal("burger", Application.loadedLevelName);
		Time.Advance(0.1f);
		Assert.Equal("menuburger", Application.loadedLevelName);
		Assert.Equal(5, highscoreintro.highscore1);
		Assert.Equal(5, PlayerPrefs.GetFloat("highscore"));
	}

	[Theory]
	[InlineData("Bun", "Bun2", 3)]
	[InlineData("knife", "knife", 2)]
	[InlineData("chopstcicks", "chopstcicks2", 2)]
	[InlineData("KITC_KNIFE", "KITC_KNIFE", 2)]
	[InlineData("rollingpin", "rollingpin2", 3)]
	[InlineData("spatula", "spatula2", 2)]
	[InlineData("toast", "toast2", 2)]
	public void utensil_during_the_bonus_scores_and_its_double_falls_then_waits_beside_ham1 (string name, string twin, int points) {
		scene s = new scene();
		// Set after the scene is built, because building the scene turns the bonus off, as the
		// test further down shows.
		burgertrigger.winner = true;
		s.hit(name);
		GameObject falling = s[twin];
		Assert.Equal(points, SCORE.score);
		Assert.True(falling.activeSelf && falling.rigidbody.useGravity);
		Assert.False(s["ham"].rigidbody.useGravity);
		// Half a second is enough for the fall to end, for the double to be put away and for the
		// touched object to be destroyed.
		Time.Advance(0.5f);
		Assert.False(falling.activeSelf || falling.rigidbody.useGravity);
		Assert.Null(GameObject.Find(name));
		Vector3 at = falling.transform.position;
		// Expected as fixed offsets from the position of ham1 that scene sets, (1040, 0.5, 100).
		Assert.Equal((1040 - 1.1729f, 0.5f, 100 + 0.01347f), (at.x, at.y, at.z));
	}

	[Fact]
	public void a_new_scene_turns_the_bonus_off_and_the_score_to_zero () {
		burgertrigger.winner = true;
		SCORE.score = 9;
		new scene();
		Assert.False(burgertrigger.winner);
		Assert.Equal(0, SCORE.score);
	}

	[Theory]
	[InlineData("egg")]
	[InlineData("cheese")]
	[InlineData("tomato")]
	[InlineData("pickle")]
	public void second_trigger_scores_each_ingredient_and_shows_its_marker_for_two_seconds (string name) {
		scene s = new scene(second: true);
		s.hit(name);
		Assert.Equal(1, SCORE.score);
		Assert.True(s[name].activeSelf);
		Time.Advance(2);
		Assert.False(s[name].activeSelf);
		Assert.Null(GameObject.Find(name));
	}

	[Fact]
	public void camera_x_is_held_and_y_and_z_are_left () {
		camerastable camera = new scene().camera;
		camera.transform.position = new Vector3(0, 2, 3);
		camera.Update();
		Vector3 at = camera.transform.position;
		Assert.Equal((1038.785f, 2f, 3f), (at.x, at.y, at.z));
	}

	[Fact]
	public void the_intro_loads_the_stored_best_and_a_lower_score_keeps_it () {
		PlayerPrefs.SetFloat("highscore", 7);
		highscoreintro.highscore1 = 0;
		scene s = new scene();
		Assert.Equal(7, highscoreintro.highscore1);
		s.hit("egg");
		s.hit("knife");
		Time.Advance(2);
		Assert.Equal(7, PlayerPrefs.GetFloat("highscore"));
	}

	// The rules that the jobs rest on.

	[Fact]
	public void a_second_pickle_scores_but_neither_restarts_the_bonus_nor_spawns_a_timer () {
		scene s = new scene();
		s.hit("pickle");
		// The first clone is renamed, so a Find under the clone name can only match a timer
		// spawned by the second pickle.
		GameObject.Find("timerpikla(Clone)").name = "first timer";
		Time.Advance(2);
		s.hit("pickle");
		Assert.Equal(2, SCORE.score);
		Assert.Null(GameObject.Find("timerpikla(Clone)"));
		Time.Advance(1);
		Assert.False(burgertrigger.winner);
	}

	[Fact]
	public void a_score_equal_to_the_best_does_not_save () {
		PlayerPrefs.SetFloat("highscore", 3);
		scene s = new scene();
		// The intro has already loaded 3 as the best. The file is then set to 1, so if it still
		// reads 1 after the run ends, nothing was saved.
		PlayerPrefs.SetFloat("highscore", 1);
		SCORE.score = 3;
		s.hit("knife");
		Time.Advance(2);
		Assert.Equal("menuburger", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetFloat("highscore"));
	}

	[Theory]
	[InlineData("Torch", "torch")]
	[InlineData("meat_01", "meat1")]
	[InlineData("Pot", "spot")]
	public void torch_meat_and_pot_end_the_run_even_during_the_bonus (string name, string marker) {
		scene s = new scene();
		burgertrigger.winner = true;
		s.hit(name);
		Assert.True(s[marker].activeSelf && s["ham"].rigidbody.useGravity);
		Time.Advance(2);
		Assert.Equal("menuburger", Application.loadedLevelName);
	}

	[Fact]
	public void a_cylinder_only_sets_the_ham_falling_and_a_tomato_then_scores_nothing () {
		scene s = new scene();
		s.hit("Cylinder");
		Assert.True(s["ham"].rigidbody.useGravity);
		s.hit("tomato");
		// The tomato is still found, so it was not destroyed after the cylinder.
		Assert.NotNull(GameObject.Find("tomato"));
		Time.Advance(2);
		Assert.Equal(0, SCORE.score);
		Assert.Equal("burger", Application.loadedLevelName);
	}

	[Fact]
	public void a_tomato_during_the_bonus_scores_but_leaves_burgeraorato_alone () {
		scene s = new scene();
		burgertrigger.winner = true;
		burgeraorato.tomato = false;
		s.hit("tomato");
		Assert.Equal(1, SCORE.score);
		Assert.False(burgeraorato.tomato);
	}

	[Fact]
	public void an_unknown_name_changes_nothing () {
		scene s = new scene();
		s.hit("plate");
		// Advance(0) moves no time and returns how many coroutines still wait, so 0 means the hit
		// left nothing pending.
		Assert.Equal(0, Time.Advance(0));
		Assert.Equal(0, SCORE.score);
		Assert.False(burgertrigger.winner || s["ham"].rigidbody.useGravity);
		Assert.NotNull(GameObject.Find("plate"));
	}
}
