using System.IO;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EndingAndEnemyTests : GameTest
{
	static string Scene { get { return SceneManager.GetActiveScene().name; } }
	SaveProgress Progress { get { return GameObject.Find("Save Progress").GetComponent<SaveProgress>(); } }
	string Saved { get { return File.ReadAllText(Path.Combine(data, "savedata.sav")); } }

	// The final door plays the ending lines, saves levelUnlock 90 and rolls the credits,
	// which go back to the Main Menu and its unlock notice.
	[Fact]
	public void FinalDoorEndsInCreditsThenTheMenu()
	{
		Start("W9L10");
		Text line = Scenes.Find("Final Text End").GetComponent<Text>();
		Scenes.Touch("Final Level", "Final Door/Door");
		Host.Run(5);
		Assert.Equal("Why did I push it away...", line.text);
		Assert.True(Scenes.Find("Final Text 1").GetComponent<Text>().color.a <= 0);
		Host.Run(85);
		Assert.Equal("Everything is so much better in here...", line.text);
		Host.Run(15);
		Assert.Equal("Credits", Scene);
		Assert.Contains("\"levelUnlock\":90,", Saved);
		Assert.Equal(1, PlayerPrefs.GetInt("COMPLETE_WORLD_9"));
		Host.Run(44);
		Assert.Equal("Main Menu", Scene);
		Host.Run(1.1f);
		Assert.Equal(Vector3.one, GameObject.Find("Unlock Notification").transform.localScale);
		Assert.Empty(Errors);
	}

	// Each reverse-pack door leads one level down and raises levelUnlockReset; LP2L1's
	// fades to the goodbye text and LP2 Credits, whose story ends in the Main Menu.
	[Fact]
	public void ReversePackDoorsLeadDownToItsCredits()
	{
		Start("LP2L10");
		Host.Run(3);
		Scenes.Touch("Liquid 1", "Door");
		Host.Frame();
		Assert.Equal("LP2L10", Scene);
		for (int level = 10; level > 1; level--)
		{
			Scenes.Touch("Liquid 0", "Door");
			Host.Run(3);
			Assert.Equal("LP2L" + (level - 1), Scene);
			Assert.Equal(11 - level, Progress.levelUnlockReset);
			Assert.Contains("\"levelUnlockReset\":" + (11 - level) + "}", Saved);
		}
		Scenes.Touch("Liquid 0", "Door");
		Host.Run(12);
		// The fade turned the door's collider off, so a second touch starts no second fade
		Scenes.Touch("Liquid 0", "Door");
		Host.Frame();
		Image cover = Scenes.Find("Loading Image").GetComponent<Image>();
		Assert.True(cover.color.a >= 1 && cover.transform.localScale == Vector3.one);
		Assert.True(Scenes.Find("Goodbye Text").GetComponent<Text>().color.a >= 1);
		Host.Run(22);
		Assert.Equal("LP2 Credits", Scene);
		Assert.Contains("\"levelUnlockReset\":10}", Saved);
		Assert.Equal(1, PlayerPrefs.GetInt("COMPLETE_LP2"));
		Host.Run(40);
		Assert.StartsWith("The cat had been", GameObject.Find("Thank You").GetComponent<Text>().text);
		Host.Run(44);
		Assert.Equal("Main Menu", Scene);
		Assert.False(PlayerPrefs.HasKey("ShowUnlockMessage"));
		Assert.Empty(Errors);
	}

	// Reaching W2L7's checkpoint puts the edge cup back; nothing else moves it.
	[Fact]
	public void CheckpointPutsTheCupBack()
	{
		Start("W2L7");
		Transform cup = GameObject.Find("Edge Cup Horisontal").transform;
		cup.position = new Vector3(90, 0, 0);
		Scenes.Touch("Door Top", "Checkpoint");
		Assert.Equal(90, cup.position.x);
		Scenes.Touch("Liquid 0", "Checkpoint");
		Assert.Equal(new Vector3(82.14f, 33.39f, 0), cup.position);
		Assert.Empty(Errors);
	}

	// A patrolling enemy as a level holds one: body, side and shadow colliders, the weak point on
	// top and the switch trigger, all children of the enemy.
	static GameObject MakeEnemy(string name = "Enemy")
	{
		GameObject enemy = Scenes.Make(name, null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(Enemy));
		enemy.tag = "Enemy";
		enemy.GetComponent<Enemy>().deathParticles = Host.Prefab("Enemy Death Particles");
		foreach (string part in new[] { "Enemy Left Collider", "Enemy Right Collider", "Enemy Shadow Colliders" })
			Scenes.Make(part, enemy, typeof(BoxCollider2D));
		Scenes.Make(name + " Weak Point", enemy, typeof(BoxCollider2D), typeof(EnemyWeakPoint)).GetComponent<EnemyWeakPoint>().enemyIsParent = true;
		GameObject trigger = Scenes.Make(name + " Switch", enemy, typeof(BoxCollider2D), typeof(EnemySwitch));
		trigger.GetComponent<BoxCollider2D>().isTrigger = true;
		trigger.GetComponent<EnemySwitch>().enemyIsParent = trigger.GetComponent<EnemySwitch>().basic = true;
		return enemy;
	}

	// The enemy walks left by its speed each physics step, turns at a wall with a hop,
	// and a player's stomp kills it: it shrinks and fades, and is gone after 0.3 s.
	[Fact]
	public void EnemyPatrolsTurnsAndDiesByAStomp()
	{
		Start("W1L2");
		TrophieManager trophies = GameObject.Find("TrophieManager").GetComponent<TrophieManager>();
		trophies.StartNewRun();
		GameObject enemy = MakeEnemy();
		Host.Frame();
		Transform t = enemy.transform;
		Rigidbody2D body = enemy.GetComponent<Rigidbody2D>();
		float x = t.position.x;
		Host.Run(1);
		Assert.Equal(x - 50 * Enemy.speed, t.position.x, 3);
		Scenes.Make("Wall").tag = "Wall";
		float vy = body.velocity.y;
		Scenes.Touch("Enemy", "Wall");
		Assert.Equal(vy + 4, body.velocity.y, 3);
		x = t.position.x;
		Host.Run(1);
		Assert.Equal(x + 50 * Enemy.speed, t.position.x, 3);

		// The player lands on it: on its body and its weak point.
		Scenes.Touch("Liquid 0", "Enemy");
		Scenes.Touch("Liquid 0", "Enemy Weak Point");
		Assert.False(trophies.noEnemiesKilled);
		Assert.False(GameObject.Find("Canvas").GetComponent<UniversalControls>().jumpAllowed);
		Assert.NotNull(GameObject.Find("Enemy Death Particles(Clone)"));
		x = t.position.x;
		Host.Run(0.2f);
		Assert.Equal(x, t.position.x);
		Assert.True(t.localScale.x < 1 && enemy.GetComponent<SpriteRenderer>().color.a < 1);
		Host.Run(0.12f);
		Assert.True(enemy == null);
		Assert.Empty(Errors);
	}

	// A turn blocks another for 0.1 s; other enemies and buttons turn it too; its switch
	// trigger turns it at a floor, once per floor, and once at a corner however long it stays
	// there; a hazard kill is not the player's.
	[Fact]
	public void EnemyTurnRules()
	{
		Start("W1L2");
		TrophieManager trophies = GameObject.Find("TrophieManager").GetComponent<TrophieManager>();
		trophies.StartNewRun();
		Enemy enemy = MakeEnemy().GetComponent<Enemy>();
		MakeEnemy("Other Enemy");
		Scenes.Make("Wall").tag = "Wall";
		Scenes.Make("Button");
		Scenes.Make("Floor").tag = "Floor";
		Scenes.Make("Spikes").tag = "Spike";
		Host.Frame();

		Scenes.Touch("Enemy", "Wall");
		Scenes.Touch("Enemy", "Wall");
		Assert.False(enemy.goingLeft);
		Host.Run(0.1f);
		Scenes.Touch("Enemy", "Other Enemy");
		Assert.True(enemy.goingLeft);
		Host.Run(0.1f);
		Scenes.Touch("Enemy", "Button");
		Assert.False(enemy.goingLeft);
		Host.Run(0.1f);
		Scenes.Touch("Enemy Switch", "Floor");
		Assert.True(enemy.goingLeft);
		Host.Run(0.1f);
		Scenes.Touch("Enemy Switch", "Floor");
		Assert.True(enemy.goingLeft);
		Host.Run(0.1f);
		Scenes.Touch("Enemy Switch", "Wall");
		Scenes.Touch("Enemy Switch", "Floor");
		for (int i = 0; i < 25; i++)
		{
			Scenes.Touch("Enemy Switch", "Wall", default(Vector2), "Stay");
			Scenes.Touch("Enemy Switch", "Floor", default(Vector2), "Stay");
			Host.Frame();
			Assert.False(enemy.goingLeft);
		}

		Scenes.Touch("Enemy", "Spikes");
		Host.Run(0.4f);
		Assert.True(enemy == null);
		Assert.True(trophies.noEnemiesKilled);
		Assert.Empty(Errors);
	}
}
