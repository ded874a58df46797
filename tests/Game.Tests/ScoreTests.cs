/*
 * Checks the giant's scoring: eating a peasant, hitting a soldier, rage filling and doubling
 * scores, and a picked-up club's bonus. Each test builds the giant through GiantTest, places units
 * or pickups, steps the host and reads score, rage, stats and drawn labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreTests : GiantTest
{
	const UnitDescriptor.UnitType peasant = UnitDescriptor.UnitType.Peasant;

	[Fact]
	public void AttackingAnEdiblePeasantEatsItScoresItsEatScoreAndFillsRage()
	{
		Giant();
		GameObject food = Unit(new Vector3(0, 0, 2.5f), peasant, Interactible.Interaction.Edible);
		Host.Step();

		Click(new Vector3(0.5f, 0, 10), 3);

		Assert.False(food.activeInHierarchy);
		Assert.Equal(10, scoring.score);
		// Eating gives the peasant's 10 points and 30 rage.
		Assert.Equal(30, rage.currentRage);
		Assert.Equal(1, GameStats.Count(peasant, SendEndData.Achievement.TriggerType.Eaten));
		Assert.Contains(GUI.drawn, d => d.kind == "label" && d.text == "+10");
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void HittingASoldierScoresItsHitScoreAndPlaysThePowerUpCue()
	{
		Giant();
		giant.GetComponent<ScoringInfo>().scoresPerObject.Add(new ScoringInfo.ObjectScore { type = UnitDescriptor.UnitType.HorseSoldier, hitScore = 40 });
		Unit(new Vector3(2.5f, 0, 0), UnitDescriptor.UnitType.HorseSoldier, Interactible.Interaction.Smashable);
		Host.Step(2);

		Click(new Vector3(6, 0, 0.5f), 3);

		Assert.Equal(40, scoring.score);
		AudioSource cue = notifications.audioPlayer.GetComponent<AudioSource>();
		Assert.True(cue.isPlaying);
		Assert.Same(notifications.powerUpAsset.clip, cue.clip);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void FoodFillsRageUpToItsMaximumAndRageMultipliesScoresForItsDuration()
	{
		Giant();
		int started = 0, ended = 0;
		rage.onActivated += () => started++;
		rage.onDeactivated += () => ended++;
		Host.Step();
		for (int i = 0; i < 3; i++)
			scoring.AddScore(10, ScoreType.Normal, peasant, Vector3.zero);
		// Each score of 10 adds 30 rage: three make 90, short of the 100 that starts rage.
		Assert.Equal(90, rage.currentRage);
		Assert.False(rage.raging);
		Assert.Equal(30, scoring.score);

		scoring.AddScore(10, ScoreType.Normal, peasant, Vector3.zero);
		// The fourth would make 120 but is held at 100; rage starts and the front hand animation
		// runs at 1.3.
		Assert.Equal(100, rage.currentRage);
		Assert.True(rage.raging && modeSwitcher.rageModeOn);
		Assert.Equal(1.3f, combat.animator["hand_front"].speed, 3);
		int before = scoring.score;
		scoring.AddScore(10, ScoreType.Normal, peasant, Vector3.zero);
		// While raging, 10 points count double.
		Assert.Equal(20, scoring.score - before);

		// Rage ends within 2.1 s, emptying the bar and raising each event once.
		Host.RunSeconds(2.1f);
		Assert.False(rage.raging || modeSwitcher.rageModeOn);
		Assert.Equal(0, rage.currentRage);
		Assert.Equal(1f, combat.animator["hand_front"].speed, 3);
		Assert.Equal(new[] { 1, 1 }, new[] { started, ended });
	}

	[Theory]
	[InlineData(GiantCombat.WeaponMode.HAND, 1000f, 10)]
	[InlineData(GiantCombat.WeaponMode.CLUB, 1000f, 15)]
	[InlineData(GiantCombat.WeaponMode.CLUB, 10f, 25)]
	public void APickedUpClubAddsItsBonusAfterTheRageMultiplier(GiantCombat.WeaponMode weapon, float maxRage, int expected)
	{
		Giant(maxRage);
		giant.AddComponent<PickupItemOnTouch>().combat = combat;
		GiantCombat.WeaponMode? picked = null;
		combat.pickedup += w => picked = w;
		PickupInfo pickup = Hidden<PickupInfo>("Club");
		pickup.weapon = weapon;
		pickup.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		Show(pickup);
		Host.Step(2);
		Assert.Equal(weapon, picked);
		Assert.Equal(weapon, combat.weaponMode);
		Assert.Null(GameObject.Find("Club"));

		// The zero-point score starts rage only with a maximum of 10, as the expected 25 shows.
		scoring.AddScore(0, ScoreType.Normal, peasant, Vector3.zero);
		int before = scoring.score;
		scoring.AddScore(10, ScoreType.Normal, peasant, Vector3.zero);
		// Hand: 10; club without rage: 10 + 5 = 15; club with rage: 10 × 2 + 5 = 25, the bonus
		// added after doubling.
		Assert.Equal(expected, scoring.score - before);
	}
}
