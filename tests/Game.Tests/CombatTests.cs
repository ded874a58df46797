/*
 * Combat tests on a giant that GiantTest wires the way the game scene does: a top-down camera, a
 * 200×200 terrain, and combat, sweep box, health, scoring, rage, floaters and audio notices. Unit
 * places a smashable or other interactible unit. Click turns a world point into a screen point
 * through that camera and holds the left button for some frames; Release lets go. The tests then
 * read the chosen direction, animation states, unit activity, score and kill counts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// The giant as the game scene wires it: camera, terrain, giant with combat, sweep box, health and scoring.
public abstract class GiantTest : EngineTest
{
	protected GameObject giant;
	protected Camera cam;
	protected PlayerInput input;
	protected GiantCombat combat;
	protected Scoring scoring;
	protected Rage rage;
	protected GiantHealth health;
	protected AudioNotifications notifications;

	protected void Giant(float maxRage = 100f)
	{
		// Rage mode and input enabling are static switches, so each giant starts by resetting
		// them.
		modeSwitcher.rageModeOn = false;
		PlayerInput.enableInput = true;
		cam = Hidden<Camera>("Main Camera");
		cam.gameObject.tag = "MainCamera";
		// Looking straight down from 30 up, the camera maps screen points onto the terrain box,
		// whose top face is at y 0 (centre −0.5, height 1).
		cam.transform.position = new Vector3(0, 30, 0);
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		BoxCollider terrain = Hidden<BoxCollider>("Terrain");
		terrain.size = new Vector3(200, 1, 200);
		terrain.center = new Vector3(0, -0.5f, 0);
		GameStats stats = Hidden<GameStats>("GameStats");
		Show(cam, terrain, stats);

		giant = Hidden("Giant");
		giant.tag = "Giant";
		giant.AddComponent<Rigidbody>();
		giant.AddComponent<BoxCollider>().size = new Vector3(1, 4, 1);
		Animation anim = giant.AddComponent<Animation>();
		input = giant.AddComponent<PlayerInput>();
		input.rootTransform = giant.transform;
		combat = giant.AddComponent<GiantCombat>();
		combat.playerInput = input;
		combat.animator = anim;
		// Clip sets in the order hand, club, fire; each names its clips weapon_front, _left and
		// _right, which is why tests look up names such as hand_right.
		combat.attackClips = new[] { Clips("hand"), Clips("club"), Clips("fire") };
		GiantCombatArc arc = giant.AddComponent<GiantCombatArc>();
		arc.playerInput = input;
		arc.giantCombat = combat;
		arc.arcAngle = 90;
		giant.AddComponent<Health>();
		health = giant.AddComponent<GiantHealth>();
		ScoringInfo info = giant.AddComponent<ScoringInfo>();
		// A peasant is worth 10 when eaten and 25 when hit; CombatTests expects the 25 after a
		// sweep.
		info.scoresPerObject = new List<ScoringInfo.ObjectScore>
		{
			new ScoringInfo.ObjectScore { type = UnitDescriptor.UnitType.Peasant, eatScore = 10, hitScore = 25, nutritionalValue = 30 }
		};
		scoring = giant.AddComponent<Scoring>();
		scoring.rageMultiplier = 2;
		scoring.clubbedModifier = 5;
		rage = giant.AddComponent<Rage>();
		rage.maxRage = maxRage;
		rage.rageDuration = 2;
		rage.rageAffectedAnimations = new List<string> { "hand_front" };
		giant.AddComponent<AnimationProperties>().animator = anim;
		giant.AddComponent<EatCollider>();
		giant.AddComponent<HitCollider>();
		giant.AddComponent<ScoreEventListener>().scoring = scoring;

		GameObject fx = new GameObject("Effects");
		fx.transform.parent = giant.transform;
		GameObject floater = (GameObject)Resources.Load("Floater");
		floater.AddComponent<GUITexture>();
		floater.AddComponent<SimpleFloater>().textStyle = Resources.Load<GUIStyleAsset>("Floater");
		Floaters floaters = fx.AddComponent<Floaters>();
		floaters.textFloaterPrefab = floaters.titleFloaterPrefab = floater;
		notifications = fx.AddComponent<AudioNotifications>();
		notifications.audioPlayer = fx.AddComponent<AudioPlayer>();
		notifications.powerUpAsset = Resources.Load<AudioAsset>("PowerUp");
		notifications.powerUpAsset.clip = Resources.Load<AudioClip>("PowerUp");
		notifications.powerDownAsset = Resources.Load<AudioAsset>("PowerDown");
		notifications.powerDownAsset.clip = Resources.Load<AudioClip>("PowerDown");

		GameObject sweep = new GameObject("Sweep");
		// The sweep is switched off before its trigger box is added; tests expect combat to turn
		// it on only during an attack.
		sweep.SetActive(false);
		sweep.transform.parent = giant.transform;
		GameObject box = new GameObject("SweepBox");
		box.transform.parent = sweep.transform;
		BoxCollider boxCollider = box.AddComponent<BoxCollider>();
		boxCollider.isTrigger = true;
		box.AddComponent<HitInfo>().wasAttack = true;
		combat.sweepCollider = sweep.AddComponent<GiantSweepCollider>();
		combat.sweepCollider.myCollider = boxCollider;
		combat.sweepCollider.colliderChild = box.transform;
		combat.sweepCollider.myGiantCombatArc = arc;
		// The giant is activated only after all its components and children are wired.
		giant.SetActive(true);
	}

	static TripartiteAttackClipSet Clips(string weapon)
	{
		return new TripartiteAttackClipSet { clipFront = weapon + "_front", clipLeft = weapon + "_left", clipRight = weapon + "_right" };
	}

	protected GameObject Unit(Vector3 at, UnitDescriptor.UnitType type, Interactible.Interaction how)
	{
		GameObject u = Hidden(type.ToString());
		u.transform.position = at;
		// The collider centre is raised 0.5 so the unit's box sits on the terrain rather than half
		// inside it.
		u.AddComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
		u.AddComponent<Interactible>().interaction = how;
		u.AddComponent<UnitDescriptor>().unitType = type;
		u.AddComponent<KaputOnImpactRemoveGraphic>();
		u.SetActive(true);
		return u;
	}

	/// Holds the left button on the terrain at that world point.
	protected void Click(Vector3 at, int frames = 1)
	{
		Input.mousePosition = cam.WorldToScreenPoint(at);
		Input.SetMouseButton(0, true);
		Host.Step(frames);
	}

	protected void Release(int frames = 1)
	{
		Input.SetMouseButton(0, false);
		Host.Step(frames);
	}
}

public class CombatTests : GiantTest
{
	[Fact]
	public void ClickOnTheTerrainBesideAUnitAttacksThatWayAndHitsIt()
	{
		Giant();
		GameObject peasant = Unit(new Vector3(2.5f, 0, 0), UnitDescriptor.UnitType.Peasant, Interactible.Interaction.Smashable);
		GameObject other = Unit(new Vector3(-2.5f, 0, 0), UnitDescriptor.UnitType.Peasant, Interactible.Interaction.Smashable);
		Host.Step(2);

		// A click at (6,0,0.5), to the right of the giant at the origin, is expected to pick Right
		// and play hand_right. The sweep should take out only the peasant at x 2.5, scoring its
		// hit value of 25 and one kill.
		Click(new Vector3(6, 0, 0.5f), 3);

		Assert.Equal(AttackDirection.Right, input.clickedDirection);
		Assert.True(combat.animator["hand_right"].enabled);
		Assert.False(peasant.activeInHierarchy);
		Assert.True(other.activeInHierarchy);
		Assert.Equal(25, scoring.score);
		Assert.Equal(1, GameStats.Count(UnitDescriptor.UnitType.Peasant, SendEndData.Achievement.TriggerType.Killed));
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(0.5f, 10, AttackDirection.Front)]
	[InlineData(-10, 5, AttackDirection.Left)]
	[InlineData(10, -9, AttackDirection.Right)]
	[InlineData(0, -10, AttackDirection.back)]
	public void TheClickAngleFromTheGiantsFacingPicksTheDirectionBand(float x, float z, AttackDirection expected)
	{
		Giant();
		giant.transform.position = new Vector3(0, 0, 1);
		// Offsets from the giant facing +z: (0.5,10), about 3° off ahead, gives Front; (−10,5),
		// about 63° left, gives Left; (10,−9), about 132° right, still gives Right; straight
		// behind gives back.
		Click(new Vector3(x, 0, z + 1));
		Assert.Equal(expected, input.clickedDirection);
	}

	[Theory]
	[InlineData(false, 7)]
	[InlineData(true, 3)]
	public void AHeldClickKeepsItsDirectionAndTheSweepLastsItsDurationHalvedInRage(bool raging, int frames)
	{
		Giant(raging ? 1f : 100f);
		Host.Step();
		// With maxRage 1, adding this score is expected to push the giant into rage.
		if (raging)
			scoring.AddScore(0, ScoreType.Normal, UnitDescriptor.UnitType.Peasant, Vector3.zero);
		// The sweep is still on after 1 + frames steps and off one step later: about 8 steps
		// unraged against 4 in rage. Moving the held cursor left does not change the direction;
		// only a new click does.
		Click(new Vector3(10, 0, 0), 1 + frames);
		Assert.True(combat.sweepCollider.gameObject.activeInHierarchy);
		Input.mousePosition = cam.WorldToScreenPoint(new Vector3(-10, 0, 0));
		Host.Step();
		Assert.False(combat.sweepCollider.gameObject.activeInHierarchy);
		Assert.Equal(AttackDirection.Right, input.clickedDirection);
		Release();
		Click(new Vector3(-10, 0, 0));
		Assert.Equal(AttackDirection.Left, input.clickedDirection);
	}

	TriggerCounter Foot(float x)
	{
		GameObject foot = new GameObject("Foot");
		foot.transform.parent = giant.transform;
		// Feet sit 1.5 to each side, as trigger boxes with a TriggerCounter, so the soldier at x
		// 1.5 is inside the right one.
		foot.transform.localPosition = new Vector3(x, 0, 0);
		foot.AddComponent<BoxCollider>().isTrigger = true;
		return foot.AddComponent<TriggerCounter>();
	}

	[Fact]
	public void AKickDamagesWhatIsInsideItsFootOnceUntilTheKickIsReset()
	{
		Giant();
		GiantKick kick = giant.AddComponent<GiantKick>();
		kick.animator = combat.animator;
		kick.playerInput = input;
		kick.footwork = giant.AddComponent<Footwork>();
		kick.kickTriggerLeft = Foot(-1.5f);
		kick.kickTriggerRight = Foot(1.5f);
		Health soldier = Hidden<Health>("Soldier");
		soldier.gameObject.AddComponent<BoxCollider>();
		soldier.transform.position = new Vector3(1.5f, 0, 0);
		GameObject bolt = new GameObject("Bolt");
		Show(soldier);
		// A Horizontal axis of 1 is expected to choose the right kick, kick_Right.
		Input.SetAxis("Horizontal", 1);
		Host.Step();

		kick.Kick(null);
		Host.Step();
		Assert.True(combat.animator["kick_Right"].enabled);
		Assert.Same(giant, soldier.killer);
		// A zero-damage hit from the bolt makes it the killer, so killer shows who struck last.
		soldier.Damage(0, bolt);
		Host.Step(5);
		Assert.Same(bolt, soldier.killer);
		// A kick before the reset must not hit again, so the killer stays the bolt; after 1 s the
		// kick has reset and hits.
		kick.Kick(null);
		Host.Step();
		Assert.Same(bolt, soldier.killer);

		Host.RunSeconds(1);
		kick.Kick(null);
		Host.Step();
		Assert.Same(giant, soldier.killer);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ASpearmansStabKnocksTheGiantBackAndAClubHitHoldsTheSwing()
	{
		Giant();
		giant.AddComponent<GiantSpeedProperties>();
		Notifications alerts = Hidden<Notifications>("Notifications");
		alerts.textStyle = alerts.titleStyle = Resources.Load<GUIStyleAsset>("Alert");
		PlayRandomClubHit thud = Hidden<PlayRandomClubHit>("ClubHit");
		thud.audioPlayer = Hidden<AudioPlayer>("Player");
		thud.audioAssets = new[] { Resources.Load<AudioAsset>("Thud") };
		thud.audioAssets[0].clip = Resources.Load<AudioClip>("Thud");
		Show(alerts, thud);
		Host.Step();
		// The spear hit is expected to start the knockback, keep the sweep off during it and draw
		// the TAKING DAMAGE alert.
		new GameObject("Spearman").AddComponent<SpearmanAttacks>().SpearmanAttacked();
		Click(new Vector3(10, 0, 0), 3);
		Assert.True(combat.animator["knockback"].enabled);
		Assert.False(combat.sweepCollider.gameObject.activeInHierarchy);
		Assert.Contains(GUI.drawn, d => d.text == "TAKING DAMAGE");

		Host.RunSeconds(1);
		Assert.True(combat.animator["hand_right"].enabled);
		// The club-hit sound is expected to hold the swing at speed 0 for two frames, then let it
		// resume at 1.
		thud.Play();
		Host.Step(2);
		Assert.Equal(0, combat.animator["hand_right"].speed);
		Host.Step(2);
		Assert.Equal(1, combat.animator["hand_right"].speed);
		Assert.Empty(Host.errors);
	}
}
