/*
 * Tests damage and destruction around the giant set up by the base class's Giant, health and
 * scoring. Spike places a breakable collider that deals 60 damage when it breaks and swaps itself
 * for a broken model. Click and Release drive the giant into such objects. The tests then check
 * health, score, death count, material flashes and thrown characters, and also cover crushable
 * crowds and a horse that splits into its broken model and a rider.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DamageTests : GiantTest
{
	GameObject Spike(float x)
	{
		// The spike stays inactive until every field is set, then SetActive(true) at the end wakes
		// it.
		GameObject s = Hidden("Spike");
		s.transform.position = new Vector3(x, 0, 0);
		s.AddComponent<BoxCollider>();
		DamageOnKaput d = s.AddComponent<DamageOnKaput>();
		d.damage = 60;
		d.playHit = true;
		s.AddComponent<KaputOnImpactModelSwap>().kaputPrefab = (GameObject)Resources.Load("SpikeBroken");
		s.SetActive(true);
		return s;
	}

	[Fact]
	public void HittingSpikesHurtsTheGiantUntilItDiesOnceAndFlingsTheCharacters()
	{
		Giant();
		giant.AddComponent<GiantFollowCurve>().enabled = false;
		int died = 0;
		// Counting onDied calls lets the test prove the death fires exactly once.
		health.onDied += info => died++;
		CharacterFlyAwayOnDeath peasant = Hidden<CharacterFlyAwayOnDeath>("Peasant");
		// A mask of 1 selects layer 0 as the ground for the peasant's landing.
		peasant.groundLayers = 1;
		peasant.transform.position = new Vector3(8, 0, 8);
		Show(peasant);
		Spike(2.5f);
		Spike(-2.5f);
		GameObject body = new GameObject("Body");
		body.transform.parent = giant.transform;
		MeshRenderer skin = body.AddComponent<MeshRenderer>();
		skin.material = Resources.Load<Material>("Skin");
		GiantMaterialFlasher flasher = body.AddComponent<GiantMaterialFlasher>();
		flasher.mainRenderer = skin;
		flasher.damageMats = new List<Material> { Resources.Load<Material>("Hurt") };

		// The first click breaks the spike at x 2.5. While pressed, a blood spark appears and the
		// skin shows the Hurt material, and Release restores Skin. Health goes from 100 to 40, the
		// score drops by the same 60, and no death fires yet.
		Click(new Vector3(10, 0, 0), 3);
		Assert.NotNull(GameObject.Find("BloodSpark(Clone)"));
		Assert.StartsWith("Hurt", skin.materials[0].name);
		Release(30);
		Assert.StartsWith("Skin", skin.materials[0].name);
		Assert.Equal(40, health.health);
		Assert.Equal(-60, scoring.score);
		Assert.NotNull(GameObject.Find("SpikeBroken(Clone)"));
		Assert.Equal(0, died);

		// The second spike takes the remaining 40 to 0. The death fires once and throws the
		// peasant above y 1.
		Click(new Vector3(-10, 0, 0), 3);
		Assert.Equal(0, health.health);
		Assert.Equal(1, died);
		Assert.True(peasant.transform.position.y > 1);
		Release(60);
		// Clicking after death must not fire onDied again. By now the thrown peasant has come back
		// down below y 0.5.
		Click(new Vector3(10, 0, 0), 40);
		Assert.Equal(1, died);
		Assert.True(peasant.transform.position.y < 0.5f);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void WithAControlScreenHostACharacterNearTheGiantFliesSettlesAndWalks()
	{
		Giant();
		ControlScreenHost host = Hidden<ControlScreenHost>("Host");
		host.giantHealth = health;
		CharacterFlyAwayOnDeath peasant = Hidden<CharacterFlyAwayOnDeath>("Peasant");
		peasant.groundLayers = 1;
		peasant.flyAnim = "fly";
		peasant.walkAnim = "walk";
		Animation anim = peasant.gameObject.AddComponent<Animation>();
		peasant.transform.position = new Vector3(2, 0, 0);
		Show(host, peasant);
		// A hit of maxHealth empties health in one call. One step later the fly animation is on,
		// and 1.2 s after that the walk animation has taken over.
		health.OnHit(health.maxHealth);
		Host.Step();
		Assert.True(anim["fly"].enabled);
		Host.RunSeconds(1.2f);
		Assert.True(anim["walk"].enabled);
		Assert.Empty(Host.errors);
	}

	static CrushableManager Crowd(bool animated)
	{
		// One crunch asset serves as both the fear sound and the crush sound for all three carts.
		AudioAsset sound = Resources.Load<AudioAsset>("Crunch");
		sound.clip = Resources.Load<AudioClip>("Crunch");
		CrushableManager crowd = Hidden<CrushableManager>("Crowd");
		crowd.crushables = new List<GameObject>();
		for (int i = 0; i < 3; i++)
		{
			Crushable c = Hidden<Crushable>("Cart" + i);
			if (animated)
			{
				// Only animated carts get an Animation and clip. Non-animated carts must still
				// crush without errors, which is why that case waits 0 s.
				c.animation = c.gameObject.AddComponent<Animation>();
				c.animation.clip = new AnimationClip();
			}
			c.idleAnim = "cower";
			c.impactAnim = "squash";
			c.crushEffect = (GameObject)Resources.Load("Splat");
			c.player = c.gameObject.AddComponent<AudioPlayer>();
			c.fearSound = c.crushSound = sound;
			crowd.crushables.Add(c.gameObject);
			Show(c);
		}
		Show(crowd);
		// This step runs the carts' start-up, which is when the animated ones begin cowering.
		Host.Step();
		return crowd;
	}

	[Theory]
	[InlineData(true, 1.1f)]
	[InlineData(false, 0f)]
	public void TheCrushablesAreScaredAtStartAndCrushedOneAtATimeInOrder(bool animated, float seconds)
	{
		CrushableManager crowd = Crowd(animated);
		if (animated)
			Assert.All(crowd.crushables, c => Assert.True(c.GetComponent<Animation>()["cower"].enabled));

		crowd.Crush();
		Host.RunSeconds(seconds);
		Host.Step();
		// Each Crush is followed by the wait and a step, so removal completes before the next
		// call. After two calls Cart0 and Cart1 are gone, Cart2 remains, and two Splat clones
		// exist.
		crowd.Crush();
		Host.RunSeconds(seconds);
		Host.Step();
		Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Splat(Clone)"));
		Assert.Equal(new[] { false, false, true }, new[] { "Cart0", "Cart1", "Cart2" }.Select(n => GameObject.Find(n) != null));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AKnockedDownRiderIsSwappedForItsBrokenModelAndThrowsOffItsRider()
	{
		Giant();
		GameObject rider = (GameObject)Resources.Load("Rider");
		GameObject broken = (GameObject)Resources.Load("HorseDown");
		// The broken-horse prefab gets SpawnKnockdownToCollide before the horse is shown.
		broken.AddComponent<SpawnKnockdownToCollide>();
		GameObject house = Hidden("House");
		house.AddComponent<KaputOnImpactModelSwap>().kaputPrefab = (GameObject)Resources.Load("HouseDown");
		GameObject horse = Hidden("Horse");
		horse.transform.position = new Vector3(2.5f, 0, 0);
		horse.AddComponent<BoxCollider>();
		horse.AddComponent<UnitDescriptor>().unitType = UnitDescriptor.UnitType.HorseSoldier;
		horse.AddComponent<Unit>();
		SwapKaputModelAndForwardCollision swap = horse.AddComponent<SwapKaputModelAndForwardCollision>();
		swap.kaputPrefab = broken;
		swap.replacementSpawnPerson = rider;
		// The horse forwards its collision to the house's swapper, so one hit knocks down both.
		swap.forwardTo = house.GetComponent<KaputOnImpactModelSwap>();
		Show(house.transform, horse.transform);
		Host.Step();

		Click(new Vector3(10, 0, 0), 3);
		Assert.Null(GameObject.Find("Horse"));
		Assert.NotNull(GameObject.Find("HorseDown(Clone)"));
		Assert.NotNull(GameObject.Find("Rider(Clone)"));
		Assert.NotNull(GameObject.Find("HouseDown(Clone)"));
		// GameStats must record one spawned HorseSoldier and one destroyed.
		Assert.Equal(1, GameStats.Spawned(UnitDescriptor.UnitType.HorseSoldier));
		Assert.Equal(1, GameStats.Count(UnitDescriptor.UnitType.HorseSoldier, SendEndData.Achievement.TriggerType.Destroyed));
		Assert.Empty(Host.errors);
	}
}
