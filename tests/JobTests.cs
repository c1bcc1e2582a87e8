/*
 * Each test loads a scene through Game.Start, drives it with typed commands (wait, click, axis,
 * send, touch, key) and then checks objects, textures, sounds, recorded GUI draws and printed
 * lines. Distances rest on the player walking six units a second on either axis, as the last test
 * shows, so a wait of d / 6 seconds moves the player d units. Several asserts read shared statics
 * such as Time.timeScale, WaveManager.WaveNum and GUI.draws instead of objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>One test for each job of the game, run from the start with typed commands.</summary>
public class JobTests
{
	/// <summary>
	/// Sending Proceed to Wave1 brings out its enemies and hides Dropship1, as
	/// PlayStartsWithWaveOneItsEnemiesHiddenUntilProceed checks.
	/// </summary>
	const string Proceed = "send Wave1 Proceed";

	/// <summary>
	/// Blip positions come from float maths, so they are matched within a tenth of a pixel on x and
	/// y.
	/// </summary>
	static bool Near(Rect r, float x, float y) => System.Math.Abs(r.x - x) < 0.1 && System.Math.Abs(r.y - y) < 0.1;

	[Fact]
	public void StoryIntroTypesFadesMovesTheCameraThenShowsTheMenu()
	{
		// After one second, five letters have been typed and the Story source has played five
		// times, one sound for each letter.
		Start("Storyscene", "wait 1");
		Assert.Equal("The v", Get<GUIText>("Story").text);
		Assert.Equal(5, Get<AudioSource>("Story").plays);
		// GUI.draws keeps the alpha in force at each draw, so a Fade draw below 1 shows the fade
		// part way through.
		Assert.Contains(GUI.draws, d => d.texture == "Fade" && d.alpha < 1);
		Run("wait 7");
		Assert.Equal(new Vector3(40, 10, 0), Object("Camera").transform.position);
		Run("wait 8");
		Assert.Equal(new Vector3(-30, 15, 40), Object("Camera").transform.position);
		Assert.False(Live("MainMenu"));
		Run("wait 8");
		Assert.True(Live("MainMenu"));
		Assert.False(Live("SkipBtn") || Live("Story"));
		Assert.False(Get<FaderCamera>("Camera").enabled);
		// Once the menu is up and the fader is off, no draws are recorded.
		Assert.Empty(GUI.draws);
	}

	[Fact]
	public void SkipShowsTheMenuAndMenuFromPauseComesBackToIt()
	{
		Start("Storyscene", "wait 0.5", "click SkipBtn");
		Assert.True(Live("MainMenu") && Live("Music"));
		Assert.False(Live("SkipBtn") || Live("Story") || Get<FaderCamera>("Camera").enabled);
		// Going to the menu from pause must reach the menu without the story or fader starting
		// again.
		Run("click Play", "wait 0.1", "click PauseBtn", "click Menu", "wait 0.1");
		Assert.True(Live("MainMenu"));
		Assert.False(Live("SkipBtn") || Live("Story") || Get<FaderCamera>("Camera").enabled);
	}

	[Fact]
	public void MainMenuButtonsPlayOpenTurnOffMusicAndQuit()
	{
		// Rate and More each print an open line with a link, MusicBtn hides Music, and Escape
		// prints quit.
		Start("Storyscene", "click SkipBtn", "click Rate", "click More", "click MusicBtn", "key Escape");
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.gunshipsniper", Printed);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", Printed);
		Assert.False(Live("Music"));
		Assert.Contains("quit", Printed);
		Run("click Play");
		Assert.Contains("scene HelicopterShooting", Printed);
		Assert.True(Live("Player"));
	}

	[Fact]
	public void PlayStartsWithWaveOneItsEnemiesHiddenUntilProceed()
	{
		Start("HelicopterShooting", "wait 0.1");
		Assert.True(Live("Wave1") && Live("Dropship1") && Live("Music"));
		Assert.False(Live("Soldier1"));
		// These volumes hold only because Game.Start sets both Music and Sound prefs to 0.
		Assert.Equal(0.6f, Get<AudioSource>("Ambience").volume);
		Assert.Equal(0.4f, Get<AudioSource>("Gun1Sound").volume);
		Assert.Equal("Health10", Texture("HealthBar"));
		Run(Proceed, "wait 0.1");
		Assert.True(Live("Soldier1") && Live("Tank"));
		Assert.False(Live("Dropship1"));
	}

	[Fact]
	public void EnemyInRangeFiresAtThePlayerAndOneOutOfRangeIdles()
	{
		Start("HelicopterShooting", "wait 0.1", Proceed, "wait 4.2");
		Assert.Equal("MRG_Fire_standing", Playing("Soldier1"));
		Assert.True(Shooting("Soldier1"));
		Assert.Equal("Shot", Get<AudioSource>("Soldier1").lastPlayed.name);
		Assert.True(Live("Bullet(Clone)"));
		Assert.Equal("MRG_Idle", Playing("Lookout"));
		Assert.False(Shooting("Lookout"));
		Assert.True(Get<EnemyAI>("Soldier1").isChasing);
		// Killed just before its next shot, it fires no more while it dies.
		Run("wait 3", "click FireBtn", "wait 1.5");
		// The one play counted is the shot fired at 4.2 seconds.
		Assert.Equal(1, Get<AudioSource>("Soldier1").plays);
	}

	[Fact]
	public void FireKillsTheEnemyInSightAndChangeAndZoomSwitchGuns()
	{
		// Soldier1 stands straight ahead, so a fire at the start hits it.
		Start("HelicopterShooting", "wait 0.1", Proceed, "wait 0.1", "click FireBtn", "wait 0.1");
		Assert.Equal("MRG_Dying", Playing("Soldier1"));
		Assert.True(Object("Soldier1").transform.FindChild("Blood").gameObject.activeSelf);
		// 0.8333 seconds at six units a second moves the player 5 units right; the touch at (1150,
		// 50) then shoots, as Lookout dies.
		Run("axis Horizontal 1", "wait 0.8333", "axis Horizontal 0", "touch 1150 50", "wait 0.1");
		Assert.Equal("MRG_Dying", Playing("Lookout"));
		// Two seconds after dying, both soldiers are removed from GameObject.all, not just hidden.
		Run("wait 2");
		Assert.DoesNotContain(GameObject.all, g => g.name == "Soldier1" || g.name == "Lookout");

		Run("click ZoomBtn", "wait 0.1");
		Assert.Equal("ZoomOff", Texture("ZoomBtn"));
		Assert.Equal(20, Get<Camera>("MainCamera").fieldOfView);
		// Changing gun to the machine gun also turns zoom off: the button goes back to ZoomOn and
		// the field of view to 60.
		Run("click ChangeBtn", "wait 0.1");
		Assert.Equal(1, Get<WeaponManager>("WeaponManager").index);
		Assert.True(Live("MachineGun"));
		Assert.False(Live("Rifle"));
		Assert.Equal("MachineGun", Texture("GunDisplay"));
		Assert.Equal(0.06198259f, Object("GunDisplay").transform.localScale.x);
		Assert.Equal("ZoomOn", Texture("ZoomBtn"));
		Assert.Equal(60, Get<Camera>("MainCamera").fieldOfView);
	}

	[Fact]
	public void BulletsLowerHealthToGameOverAndMedicineHeals()
	{
		// Five seconds in the open under fire is enough to lower health.
		Start("HelicopterShooting", "wait 0.1", Proceed, "wait 5");
		Assert.NotEqual("Health10", Texture("HealthBar"));
		// One second walking back moves the player six units to the Medkit, which refills health
		// and is removed.
		Run("axis Vertical -1", "wait 1", "axis Vertical 0", "wait 0.1");
		Assert.Equal("Health10", Texture("HealthBar"));
		Assert.DoesNotContain(GameObject.all, g => g.name == "Medkit");
		Run("wait 30");
		Assert.True(Live("GameOver"));
		Assert.False(Live("Controls") || Live("WaveManager"));
		Assert.Contains("ad shown", Printed);
	}

	[Fact]
	public void ClearingAWaveBringsTheNextAndRefillsHealth()
	{
		// The fire at the start kills Soldier1 from x = 0; the loop then kills the rest from x =
		// 5, 10, -6 and -20.
		Start("HelicopterShooting", "wait 0.1", Proceed, "wait 0.1", "click FireBtn");
		foreach (int x in new[] { 5, 10, -6, -20 })
		{
			float from = Object("Player").transform.position.x;
			// The wait is the distance over six: from 10 to -6 the axis is -1 and the wait 16 / 6
			// = 2.6667 seconds.
			Run("axis Horizontal " + (x > from ? 1 : -1), "wait " + System.Math.Abs(x - from) / 6, "axis Horizontal 0", "click FireBtn");
		}
		// The next wave comes between 2.4 and 2.6 seconds after the last kill, so each check
		// stands on one side of that time.
		Run("wait 2.4");
		Assert.True(Live("Wave1"));
		Run("wait 0.2");
		Assert.False(Live("Wave1"));
		Assert.True(Live("Wave2") && Live("Paratrooper2"));
		Assert.Equal(2, WaveManager.WaveNum);
		Assert.Equal("Health10", Texture("HealthBar"));
		// After the last wave is cleared, it is hidden and no wave comes after it.
		Run("send Wave2 Proceed", "send Soldier4 EnemyDied False", "send Soldier5 EnemyDied False", "wait 2.6", "send Wave3 Proceed", "send Soldier6 EnemyDied False", "wait 2.6");
		Assert.False(Live("Wave3"));
		Assert.Equal(3, WaveManager.WaveNum);
	}

	[Fact]
	public void RadarShowsEnemiesInRangeByBearing()
	{
		Start("HelicopterShooting", "wait 0.1", Proceed, "wait 0.5");
		// The radar background is the first draw, a 192 by 192 square at (0, 528).
		Assert.Equal(("RadarBG", new Rect(0, 528, 192, 192)), (GUI.draws[0].texture, GUI.draws[0].rect));
		Assert.Equal(4, GUI.draws.Count(d => d.texture.StartsWith("Blip")));
		// Soldier3, behind the wall, cannot shoot: its plain blip stands 6 pixels left of Soldier1's.
		Assert.Equal("Blip", GUI.draws.Single(d => Near(d.rect, 90, 615)).texture);
		// Soldier1 stands 30 ahead: 9 pixels above the centre, then beside it once the player turns.
		Assert.Contains(GUI.draws, d => d.texture == "BlipChasing" && Near(d.rect, 96, 615));
		// Turning 90 degrees moves the blip 9 pixels from above the centre at (96, 615) to its
		// left at (87, 624).
		Object("Player").transform.eulerAngles = new Vector3(0, 90, 0);
		Run("wait 0.02");
		Assert.Contains(GUI.draws, d => Near(d.rect, 87, 624));
	}

	[Fact]
	public void PauseStopsAndMutesPlayUntilResume()
	{
		// Pause sets the time scale to 0.001, not 0.
		Start("HelicopterShooting", "wait 0.1", "click PauseBtn");
		Assert.Equal(0.001f, Time.timeScale);
		Assert.True(Live("PauseMenu"));
		Assert.False(Live("Player") || Live("Controls") || Live("PlayData") || Live("WaveManager"));
		Assert.Equal(0, Get<AudioSource>("Ambience").volume);
		Run("click Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Live("PauseMenu"));
		Assert.True(Live("Player") && Live("Controls") && Live("PlayData") && Live("WaveManager"));
		Assert.Equal(0.6f, Get<AudioSource>("Ambience").volume);
		Run("click PauseBtn", "click Retry");
		// Two loads of HelicopterShooting are printed in all, the last from Retry.
		Assert.Equal(2, Printed.Split("scene HelicopterShooting").Length - 1);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameOverButtonsReplayGoToMenuAndExit()
	{
		// A hundred damage ends play at once; Exit prints quit and Replay loads the scene again.
		Start("Storyscene", "click SkipBtn", "click Play", "send Player Damage 100", "click Exit", "click Replay");
		Assert.Contains("quit", Printed);
		Assert.Equal(2, Printed.Split("scene HelicopterShooting").Length - 1);
		Run("send Player Damage 100", "click Menu", "wait 0.1");
		// Menu must load Storyscene after the last HelicopterShooting load.
		Assert.Contains("scene Storyscene", Printed.Substring(Printed.LastIndexOf("scene HelicopterShooting")));
		Assert.True(Live("MainMenu"));
		Assert.False(Live("Story"));
	}

	[Fact]
	public void PlayerWalksByTheAxesAndJumps()
	{
		Start("HelicopterShooting", "wait 0.1", "axis Horizontal 1", "wait 1", "axis Horizontal 0", "axis Vertical 1", "wait 0.5", "axis Vertical 0");
		Vector3 p = Object("Player").transform.position;
		// Positions are checked to whole units only: 1 second on Horizontal gives x = 6 and half a
		// second on Vertical gives z = 3.
		Assert.Equal(6, p.x, 0);
		Assert.Equal(3, p.z, 0);
		Run("button Jump", "wait 0.3");
		Assert.True(Object("Player").transform.position.y > 1);
		Run("wait 1");
		// CharacterController.Move stops the player at y = 0, so the landing is exact.
		Assert.Equal(0, Object("Player").transform.position.y);
	}
}
