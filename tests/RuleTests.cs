/*
 * Checks single rules that the play rests on: health steps, sound prefs, Next between waves, fire
 * blocked by cover, a tank's death, enemy movement and the reset after the player dies. Each test
 * starts a scene through Game.Start and often sends messages straight to objects to reach a state
 * quickly.
 */
using UnityEngine;
using Xunit;
using static Game;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void HealthBarFollowsHealthByTensAndEmptiesAtZero()
	{
		// 25 damage leaves 75 of 100, shown as Health7, and shows BloodSplash.
		Start("HelicopterShooting", "wait 0.1", "send Player Damage 25", "wait 0.1");
		Assert.Equal("Health7", Texture("HealthBar"));
		Assert.True(Live("BloodSplash"));
		// A further 70 leaves 5: the bar keeps Health7 and play goes on.
		Run("send Player Damage 70", "wait 0.1");
		Assert.Equal("Health7", Texture("HealthBar"));
		Assert.False(Live("GameOver"));
		// The last 5 brings health to zero, emptying the bar and ending play.
		Run("send Player Damage 5", "wait 0.1");
		Assert.Equal("Health0", Texture("HealthBar"));
		Assert.True(Live("GameOver"));
	}

	[Fact]
	public void SoundAndMusicPrefsOtherThanZeroSilenceTheGame()
	{
		// Game.Start sets both prefs to 0; setting them to 1 here silences the story sounds and
		// music.
		Start("Storyscene", "pref Music 1", "pref Sound 1", "wait 0.5");
		Assert.Equal(0, Get<AudioSource>("Story").plays);
		Assert.False(Live("Music"));
		Run("click SkipBtn", "click Play", "wait 0.1");
		Assert.False(Live("Music"));
		Assert.Equal(0, Get<AudioSource>("Ambience").volume);
		Assert.Equal(0, Get<AudioSource>("Gun2Sound").volume);
	}

	[Fact]
	public void NextAdvancesWhileAWaveIsLeftRefillingHealthAtWavesTwoAndThree()
	{
		Start("HelicopterShooting", "wait 0.1");
		foreach (int wave in new[] { 2, 3 })
		{
			// Fifty damage, then Next: the wave goes up and health refills to Health10.
			Run("send Player Damage 50", "wait 0.1", "click Next", "wait 0.1");
			Assert.Equal(wave, WaveManager.WaveNum);
			Assert.True(Live("Wave" + wave));
			Assert.Equal("Health10", Texture("HealthBar"));
		}
		// At wave 3 Next no longer advances, so the 50 damage stays and the bar shows Health5.
		Run("send Player Damage 50", "click Next", "wait 0.1");
		Assert.Equal(3, WaveManager.WaveNum);
		Assert.Equal("Health5", Texture("HealthBar"));
		Run("click Restart", "click Home");
		// Removing carriage returns lets Restart's load be found as a whole line, apart from the
		// scene that Home prints.
		Assert.Contains("scene HelicopterShooting\n", Printed.Replace("\r", ""));
		Assert.Contains("scene Main Menu HelicopterShooting", Printed);
	}

	[Fact]
	public void SomethingBetweenEnemyAndPlayerBlocksItsFire()
	{
		Start("HelicopterShooting", "wait 0.1", "send Wave1 Proceed", "wait 0.5");
		Assert.True(Shooting("Soldier1"));
		Assert.False(Shooting("Soldier3"));
		// 3.3333 seconds at six units a second takes the player to x = -20, where Soldier3 can
		// fire.
		Run("axis Horizontal -1", "wait 3.3333", "axis Horizontal 0", "wait 0.1");
		Assert.True(Shooting("Soldier3"));
	}

	[Fact]
	public void ATankExplodesAndStaysBehindWhereASoldierBleeds()
	{
		// Walking left one second, to x = -6, puts the Tank in sight of the fire.
		Start("HelicopterShooting", "wait 0.1", "send Wave1 Proceed", "axis Horizontal -1", "wait 1", "axis Horizontal 0", "click FireBtn", "wait 0.1");
		Assert.True(Live("TankExplosion(Clone)"));
		Assert.Equal("Untagged", Object("Tank").tag);
		Assert.False(Get<Enemy>("Tank").enabled);
		Run("wait 1");
		// A second later there is still only one explosion.
		Assert.Single(GameObject.all, g => g.name == "TankExplosion(Clone)");
		Run("wait 2");
		Assert.DoesNotContain(GameObject.all, g => g.name == "TankExplosion(Clone)" || g.name == "Tank");
	}

	[Fact]
	public void EnemiesMoveTurnAndLeave()
	{
		Start("HelicopterShooting", "wait 0.1", "send Wave1 Proceed", "wait 1");
		Assert.Equal("MRG_Run", Playing("Soldier2"));
		Assert.Equal(110, Object("Truck").transform.position.z);
		Assert.True(Object("Soldier2").transform.position.z < 39);
		Assert.InRange(Object("Helicopter").transform.eulerAngles.y, 175, 190);
		Assert.NotEqual(Quaternion.identity.eulerAngles, Object("Blades").transform.localRotation.eulerAngles);
		Run("send Helicopter StopLooking", "click Next", "wait 0.1", "send Wave2 Proceed", "wait 4.5");
		Assert.False(Get<LookTowards>("Helicopter").enabled);
		Assert.Equal(new Vector3(15, 1, 40), Object("Soldier4").transform.position);
		Assert.Equal("MG_Combat_mode_squat", Get<EnemyAnimationController>("Soldier4").idle);
		Assert.True(((Behaviour)Object("Soldier4").GetComponentInChildren(typeof(EnemyRaycaster))).enabled);
		float z = Object("Soldier2").transform.position.z;
		// Five seconds back, 30 units, takes the player far enough that Soldier1 stops chasing and
		// Soldier2 runs back.
		Run("axis Vertical -1", "wait 5", "axis Vertical 0", "wait 0.1");
		Assert.False(Get<EnemyAI>("Soldier1").isChasing);
		Assert.Equal("MRG_Run_back", Playing("Soldier2"));
		Assert.True(Object("Soldier2").transform.position.z > z);
		Assert.InRange(Object("Truck").transform.position.z, 60, 65);
		Run("wait 12");
		Assert.DoesNotContain(GameObject.all, g => g.name == "Truck");
	}

	[Fact]
	public void PlayerDieBringsThePlayObjectsBackInTheSameWave()
	{
		Start("HelicopterShooting", "wait 0.1");
		Object("Controls").SetActive(false);
		// Controls, hidden by hand here, are shown again by PlayerDie within 0.6 seconds, and the
		// wave number stays at 1.
		Run("send Player PlayerDie", "wait 0.6");
		Assert.True(Live("Controls"));
		Assert.Equal(1, WaveManager.WaveNum);
	}
}
