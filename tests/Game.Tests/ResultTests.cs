using System.Linq;
using UnityEngine;
using Xunit;
using Type = UnitDescriptor.UnitType;
using Rule = SendEndData.Achievement;

public class ResultTests : GiantTest
{
	ResultScreen result;
	SendEndData data;
	Balista crossbow;

	static GUIStyleAsset Style(string name) { GUIStyleAsset s = Resources.Load<GUIStyleAsset>(name); s.guiStyle = new GUIStyle { fontSize = 40 }; return s; }

	static AudioAsset Sound(string name, float length)
	{
		AudioAsset a = Resources.Load<AudioAsset>(name);
		a.clip = Resources.Load<AudioClip>(name);
		a.clip.length = length;
		return a;
	}

	static Rule When(int index, Rule.TriggerType trigger, Rule.ValueType value, Rule.ConditionType condition, float target, params Type[] types)
	{
		return new Rule { index = index, types = types, triggerType = trigger, valueType = value, conditionType = condition, triggerValue = target, score = 100 * (index + 1) };
	}

	/// The game scene's screens; the result screen's object, holding the end data and the show, stays inactive until shown.
	void Scene()
	{
		Giant();
		GameScreen game = Hidden<GameScreen>("GameScreen");
		game.screen = Screens.game;
		game.pauseIcon = Resources.Load<Texture2D>("pauseIcon");
		game.clickSound = Sound("click", 0.2f);
		PauseScreen pause = Hidden<PauseScreen>("PauseScreen");
		pause.screen = Screens.pause;
		pause.dialogBackground = Resources.Load<Texture2D>("dialog");
		pause.titleStyle = pause.buttonsStyle = Style("pause");
		pause.clickSound = game.clickSound;
		result = Hidden<ResultScreen>("ResultScreen");
		result.screen = Screens.Result;
		result.dialogBackground = pause.dialogBackground;
		result.titleStyle = result.scoreStyle = result.statsStyle = result.descriptionStyle = result.buttonsStyle = Style("result");
		result.clickSound = result.onAppearSound = result.achievedSound = result.notAchievedSound = game.clickSound;
		result.scoreRollingSound = Sound("rolling", 1.5f);
		result.audioPlayer = result.gameObject.AddComponent<AudioPlayer>();
		data = result.gameObject.AddComponent<SendEndData>();
		data.scoring = Resources.Load<GameObject>("GiantPrefab").AddComponent<Scoring>();
		data.targets = new[] { Type.Peasant, Type.FootSoldier };
		data.animals = new[] { Type.Cow };
		data.buildings = new[] { Type.HouseSmall };
		data.achievements = new[]
		{
			When(0, Rule.TriggerType.Eaten, Rule.ValueType.Value, Rule.ConditionType.MoreThanOrEqual, 1, Type.Peasant),
			When(1, Rule.TriggerType.Killed, Rule.ValueType.Value, Rule.ConditionType.MoreThanOrEqual, 5, Type.Cow),
			When(2, Rule.TriggerType.Destroyed, Rule.ValueType.Value, Rule.ConditionType.LessThenOrEqual, 0, Type.HouseSmall),
			When(3, Rule.TriggerType.Killed, Rule.ValueType.Percent, Rule.ConditionType.MoreThanOrEqual, 50, Type.FootSoldier)
		};
		BodyThrowers throwers = result.gameObject.AddComponent<BodyThrowers>();
		throwers.player = result.audioPlayer;
		throwers.clubSound = game.clickSound;
		crossbow = new GameObject("Crossbow").AddComponent<Balista>();
		crossbow.firePosition = crossbow.transform;
		crossbow.projectiles = new[] { Resources.Load<GameObject>("Body") };
		throwers.balistas = new[] { crossbow };
		throwers.targets = new[] { new GameObject("Target").transform };
		result.gameObject.AddComponent<ResultScreenAnim>().throwers = new[] { throwers };
		ScreenManager manager = Hidden<ScreenManager>("ScreenManager");
		manager.screens = new InterfaceScreen[] { game, pause, result };
		Show(game, pause, manager);
		Host.Step();
	}

	[Fact]
	public void TheGiantsDeathShowsTheResultOfThePlayWithItsScoreCountsAndAchievements()
	{
		Scene();
		Unit(new Vector3(0, 0, 2.5f), Type.Peasant, Interactible.Interaction.Edible);
		Host.Step();
		Click(new Vector3(0.5f, 0, 10), 3);
		Release(10);
		scoring.AddScore(200, ScoreType.Normal, Type.Cow, Vector3.zero);
		GameStats.RegisterKill(Type.Cow);
		GameStats.RegisterDeath(Type.HouseSmall);
		GameStats.RegisterSpawn(Type.FootSoldier);
		GameStats.RegisterKill(Type.FootSoldier);
		Assert.False(result.gameObject.activeInHierarchy);

		health.OnHit(health.health);
		Assert.True(GameState.GameOver);
		Host.RunSeconds(2f);

		Assert.Equal(0f, Time.timeScale);
		Assert.Same(result, ScreenManager.currentScreen);
		GameResult r = ResultManagerInstance.gameResult;
		Assert.Equal(new[] { 110, 2, 1, 1 }, new[] { r.score, r.targets, r.animals, r.buildings });
		Assert.Equal(new[] { 100, 0, 0, 400 }, r.achievements.Select(a => a.score));
		Assert.Same(r, ResultManager.preSavedResult);
		string[] labels = GUI.drawn.Where(d => d.kind == "label").Select(d => d.text).ToArray();
		Assert.Contains("SCORE: 610", labels);
		Assert.Contains("2 Humans", labels);
		Assert.Contains("1 Animals", labels);
		Assert.Contains("1 Buildings", labels);
		Assert.Empty(Host.errors);
	}
}
