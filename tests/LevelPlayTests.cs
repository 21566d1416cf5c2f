using System.IO;
using System.Linq;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelPlayTests : GameTest
{
	static PlayerHealth Health { get { return Scenes.Find("Player").GetComponent<PlayerHealth>(); } }

	static SpriteRenderer Body(int i) { return Scenes.Find("Liquid " + i).GetComponent<SpriteRenderer>(); }

	// As a hazard hits the player: only while vulnerable (GetHit itself doesn't check).
	static void Hit(float damage)
	{
		if (Health.vulnerable) Health.GetHit(damage);
	}

	// A hit at full health costs one, meows, flashes the bodies red three times and
	// fades the third health icon; the player is vulnerable again once the flash ends.
	[Fact]
	public void HitFlashesRedAndLeavesTwo()
	{
		Start("W1L1");
		Hit(1);
		Assert.Equal(2, Health.health);
		Assert.False(Health.vulnerable);
		AudioSource meow = Scenes.Find("Player").GetComponent<AudioSource>();
		Assert.True(meow.isPlaying);
		Assert.StartsWith("meow", meow.clip.name);
		Assert.All(Enumerable.Range(0, 9), i => Assert.True(Body(i).color == Color.red));
		Assert.NotNull(Scenes.Find("Player/2D-Radial Red"));
		Host.Run(0.2f);
		Assert.All(Enumerable.Range(0, 9), i => Assert.True(Body(i).color == Color.white));
		Assert.Null(Scenes.Find("Player/2D-Radial Red"));
		Host.Run(1);
		Assert.True(Health.vulnerable);
		Assert.False(PlayerLiquidControl.damageAnimationPlaying);
		Assert.True(Scenes.Find("Health 3").GetComponent<Image>().color.a < 0.1f);
		Assert.True(Scenes.Find("Health 2").GetComponent<Image>().color.a > 0.9f);
		Assert.Empty(Errors);
	}

	// A fatal hit reloads the level after the fade; once the checkpoint is reached, a
	// fatal hit puts the bodies back at it with full health in the same scene.
	[Fact]
	public void DeathReloadsOrReturnsToTheCheckpoint()
	{
		Start("W1L2");
		Host.Run(2);
		GameObject player = Scenes.Find("Player");
		Image loading = Scenes.Find("Loading Image").GetComponent<Image>();
		Assert.Equal(Vector3.zero, loading.transform.localScale);
		Hit(3);
		Assert.False(Scenes.Find("Canvas").GetComponent<UniversalControls>().controlAllowed);
		Assert.False(GameObject.Find("TrophieManager").GetComponent<TrophieManager>().noDeaths);
		Host.Run(0.5f);
		Assert.Equal(Vector3.one, loading.transform.localScale);
		Assert.True(loading.color.r == 0 && loading.color.a >= 1);
		Assert.True(player);
		Host.Run(0.6f);
		Assert.False(player);
		Assert.Equal("W1L2", SceneManager.GetActiveScene().name);
		Assert.Equal(3, Health.health);

		Host.Run(2);
		Scenes.Touch("Liquid 4", "Checkpoint");
		Assert.Equal(1, PlayerPrefs.GetInt("CheckPointGet"));
		player = Scenes.Find("Player");
		Hit(3);
		Host.Run(0.5f);
		Assert.True(player);
		Assert.Equal(3, Health.health);
		Vector3 checkpoint = Scenes.Find("Checkpoint").transform.position;
		Assert.All(Enumerable.Range(1, 7), i => Assert.True(Scenes.Find("Liquid " + i).transform.position == checkpoint));
		Assert.True(Body(0).color == Color.white);
		Assert.False(Health.vulnerable);
		Host.Run(2);
		Assert.True(player);
		Assert.True(Health.vulnerable);
		Assert.Equal(Vector3.zero, Scenes.Find("Loading Image").transform.localScale);
		Assert.Empty(Errors);
	}

	// The door of W1L4 loads W1L5, saves levelUnlock 4 and clears the checkpoint; the
	// door of W1L10 (in a later game on that save) unlocks world 1 and goes to W2L1.
	[Fact]
	public void DoorLoadsTheNextLevelAndWorld()
	{
		Start("W1L4");
		Scenes.Touch("Liquid 2", "Checkpoint");
		Scenes.Touch("Liquid 0", "Door");
		Host.Frame();
		Assert.Equal("W1L5", SceneManager.GetActiveScene().name);
		Assert.Equal(4, GameObject.Find("Save Progress").GetComponent<SaveProgress>().levelUnlock);
		Assert.Contains("\"levelUnlock\":4", File.ReadAllText(Path.Combine(data, "savedata.sav")));
		Assert.False(PlayerPrefs.HasKey("CheckPointGet"));

		Start("W1L10");
		Assert.Equal(4, GameObject.Find("Save Progress").GetComponent<SaveProgress>().levelUnlock);
		Scenes.Touch("Liquid 0", "Door");
		Host.Frame();
		Assert.Equal("W2L1", SceneManager.GetActiveScene().name);
		Assert.Equal(1, PlayerPrefs.GetInt("COMPLETE_WORLD_1"));
		Assert.Contains("\"levelUnlock\":10", File.ReadAllText(Path.Combine(data, "savedata.sav")));
		Assert.Empty(Errors);
	}

	// An LP1Enemy that runs into the companion takes 5 of its time, a super one 10
	// (and is bigger and faster, while the other keeps its speed).
	[Fact]
	public void LP1EnemyTakesTimeFromTheCompanion()
	{
		Start("LP1L1");
		RealCompanion companion = Scenes.Find("Real Companion").GetComponent<RealCompanion>();
		companion.timeLeft = 60;
		Transform normal = Scenes.Make("Enemy A", null, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(LP1Enemy)).transform;
		Host.Frame();
		Scenes.Touch("LP1 Enemy", "Real Companion");
		Assert.Equal(55, companion.timeLeft);
		GameObject superEnemy = Scenes.Make("Enemy B", null, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(LP1Enemy));
		superEnemy.GetComponent<LP1Enemy>().superMode = true;
		Host.Frame();
		Assert.Equal(16, superEnemy.transform.localScale.x);
		Host.Touch(superEnemy, companion.gameObject);
		Assert.Equal(45, companion.timeLeft);
		float x = normal.position.x, superX = superEnemy.transform.position.x;
		Host.Run(1);
		Assert.Equal(x - 50 * 0.08f, normal.position.x, 3);
		Assert.Equal(superX - 50 * 0.24f, superEnemy.transform.position.x, 3);
		Assert.Empty(Errors);
	}
}
