/*
 * Plays a short game to the giant's death and checks the result screen and its end data: the
 * rolling score, counts per category, which achievement rules are met with their scores and saved
 * flags, posting the score and restarting. Scene puts the game, pause and result screens under a
 * ScreenManager, with SendEndData, body throwers and their animation on the result object. EndData
 * and GameOver test SendEndData alone: rules are checked against GameStats counts when a GameOver
 * message arrives, and the outcome is read from ResultManagerInstance.gameResult.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Type = UnitDescriptor.UnitType;
using Rule = SendEndData.Achievement;

public class ResultTests : GiantTest
{
	ResultScreen result;

	static Rule When(int index, Rule.TriggerType trigger, Rule.ValueType value, Rule.ConditionType condition, float target, params Type[] types)
	{
		// A rule scores 100 × (index + 1): index 0 gives 100, index 3 gives 400.
		return new Rule { index = index, types = types, triggerType = trigger, valueType = value, conditionType = condition, triggerValue = target, score = 100 * (index + 1) };
	}

	/// The game scene's screens; the result screen's object, holding the end data and the show, stays inactive until shown.
	void Scene()
	{
		Giant();
		GameScreen game = Hidden<GameScreen>("GameScreen");
		game.screen = Screens.game;
		game.pauseIcon = Resources.Load<Texture2D>("pauseIcon");
		game.clickSound = Ui.Sound("click", 0.2f);
		PauseScreen pause = Hidden<PauseScreen>("PauseScreen");
		pause.screen = Screens.pause;
		pause.dialogBackground = Resources.Load<Texture2D>("dialog");
		pause.titleStyle = pause.buttonsStyle = Ui.Style("");
		pause.clickSound = game.clickSound;
		result = Hidden<ResultScreen>("ResultScreen");
		result.screen = Screens.Result;
		result.dialogBackground = pause.dialogBackground;
		result.titleStyle = result.scoreStyle = result.statsStyle = result.descriptionStyle = result.buttonsStyle = Ui.Style("");
		result.clickSound = result.onAppearSound = result.achievedSound = result.notAchievedSound = game.clickSound;
		result.scoreRollingSound = Ui.Sound("rolling", 1.5f);
		result.audioPlayer = result.gameObject.AddComponent<AudioPlayer>();
		SendEndData data = result.gameObject.AddComponent<SendEndData>();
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
		Balista crossbow = new GameObject("Crossbow").AddComponent<Balista>();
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

	static void Press(string button)
	{
		// Matches a button by its text, or by its image name when it has no text.
		GUI.QueueClick(GUI.drawn.Last(d => d.kind == "button" && (d.text ?? d.image.name) == button).rect.center);
		Host.Step();
	}

	/// A play with a score and counts of each category, ended by the giant's death.
	void PlayToGameOver()
	{
		Scene();
		Unit(new Vector3(0, 0, 2.5f), Type.Peasant, Interactible.Interaction.Edible);
		Host.Step();
		Click(new Vector3(0.5f, 0, 10), 3);
		Release(10);
		// Besides the eaten peasant: a cow killed, a house destroyed and one foot soldier spawned
		// and killed.
		scoring.AddScore(200, ScoreType.Normal, Type.Cow, Vector3.zero);
		GameStats.RegisterKill(Type.Cow);
		GameStats.RegisterDeath(Type.HouseSmall);
		GameStats.RegisterSpawn(Type.FootSoldier);
		GameStats.RegisterKill(Type.FootSoldier);
		Assert.False(result.gameObject.activeInHierarchy);
		// A hit for the full health kills the giant and leads to game over.
		health.OnHit(health.health);
		Host.RunSeconds(0.5f);
	}

	static string[] Labels() { return GUI.drawn.Where(d => d.kind == "label").Select(d => d.text).ToArray(); }

	[Fact]
	public void TheGiantsDeathShowsTheResultOfThePlayWithItsScoreCountsAndAchievements()
	{
		PlayToGameOver();
		// Half a second after death the score is still rolling, between 1 and the final 610.
		Assert.InRange(int.Parse(Labels().Single(t => t.StartsWith("SCORE: ")).Substring(7)), 1, 609);
		Host.RunSeconds(1.5f);
		Assert.True(GameState.GameOver);
		Assert.Equal(0f, Time.timeScale);
		Assert.Same(result, ScreenManager.currentScreen);
		GameResult r = ResultManagerInstance.gameResult;
		Assert.Equal(new[] { 110, 2, 1, 1 }, new[] { r.score, r.targets, r.animals, r.buildings });
		// Met: a peasant eaten (1 ≥ 1) and the one spawned foot soldier killed (100 % ≥ 50 %);
		// unmet: one cow killed (< 5) and one house destroyed (> 0).
		Assert.Equal(new[] { 100, 0, 0, 400 }, r.achievements.Select(a => a.score));
		// 610 is the play's 110 plus the met rules' 100 and 400.
		Assert.Equal(new[] { "SCORE: 610", "2 Humans", "1 Animals", "1 Buildings" }, Labels().Where(t => t.StartsWith("SCORE") || char.IsDigit(t[0])));
		// One star for each met rule.
		Assert.Equal(2, GUI.drawn.Count(d => d.image != null && d.image.name == "star"));
		// Each rule's outcome is saved under achievement plus its index.
		Assert.Equal(new[] { 1, 0 }, new[] { PlayerPrefs.GetInt("achievement0"), PlayerPrefs.GetInt("achievement1") });
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void PostScoreSavesTheResultOnceWithoutSignInThenRestartReloadsTheGame()
	{
		bool reloaded = false;
		SceneManager.Register("MainMenu", () => { });
		SceneManager.Register("Loading", () => { });
		SceneManager.Register("Game", () => reloaded = true);
		// Cleared here, so the check after Restart shows the reset sets it back to true.
		GiantSpawner.canRevive = false;
		// Counted first, so the check can show Post Score submitted nothing without sign-in.
		int submitted = GooglePlaySingleton.Instance.submittedScores.Count;
		PlayToGameOver();
		Press("Post Score");
		Assert.Equal(610, PlayerPrefs.GetInt("lastScore"));
		Assert.Equal(610, PlayerPrefs.GetInt("bestScore"));
		// Still 0 after the second press shows the result is saved only once.
		PlayerPrefs.SetInt("lastScore", 0);
		Press("Post Score");
		Assert.Equal(0, PlayerPrefs.GetInt("lastScore"));
		Assert.Equal(submitted, GooglePlaySingleton.Instance.submittedScores.Count);
		Assert.NotNull(ResultManagerInstance.gameResult);

		Press("Restart");
		Assert.True(reloaded);
		// Reloading the game scene destroys the result screen and clears game over.
		Assert.True(result == null);
		Assert.False(GameState.GameOver);
		Assert.True(GiantSpawner.canRevive);
		Assert.Empty(Host.errors);
	}

	/// End data over a running GameStats, with its four achievement rules (the first repeated).
	SendEndData EndData(Rule rule)
	{
		Show(Hidden<GameStats>("GameStats"));
		Host.Step();
		SendEndData d = Hidden<SendEndData>("EndData");
		d.scoring = d.gameObject.AddComponent<Scoring>();
		// Four copies, so achievement4 exists; it keeps the rule's own index.
		d.achievements = new[] { rule, rule, rule, rule };
		return d;
	}

	static GameResult GameOver(SendEndData d)
	{
		Show(d);
		d.SendMessage("GameOver");
		return ResultManagerInstance.gameResult;
	}

	[Theory]
	[InlineData(Rule.ValueType.Value, Rule.ConditionType.MoreThanOrEqual, 3f, 3, 0, 3f, true)]
	[InlineData(Rule.ValueType.Value, Rule.ConditionType.MoreThanOrEqual, 3f, 2, 0, 2f, false)]
	[InlineData(Rule.ValueType.Value, Rule.ConditionType.LessThenOrEqual, 2f, 2, 0, 2f, true)]
	[InlineData(Rule.ValueType.Value, Rule.ConditionType.LessThenOrEqual, 2f, 3, 0, 3f, false)]
	[InlineData(Rule.ValueType.Percent, Rule.ConditionType.MoreThanOrEqual, 50f, 1, 2, 50f, true)]
	[InlineData(Rule.ValueType.Percent, Rule.ConditionType.MoreThanOrEqual, 50f, 0, 0, 0f, false)]
	public void AnAchievementComparesItsTriggersCountOrShareOfTheSpawnedWithItsValue(Rule.ValueType value, Rule.ConditionType condition, float target, int killed, int spawned, float expected, bool met)
	{
		SendEndData d = EndData(When(2, Rule.TriggerType.Killed, value, condition, target, Type.Peasant, Type.FootSoldier));
		for (int i = 0; i < spawned; i++)
			GameStats.RegisterSpawn(i % 2 == 0 ? Type.Peasant : Type.FootSoldier);
		for (int i = 0; i < killed; i++)
			GameStats.RegisterKill(i % 2 == 0 ? Type.FootSoldier : Type.Peasant);
		// An eat and a cow kill are not Killed events of the rule's types and leave the value
		// unchanged.
		GameStats.RegisterEat(Type.Peasant);
		GameStats.RegisterKill(Type.Cow);
		AchievementStatus a = GameOver(d).achievement4;
		// Percent: 1 killed of 2 spawned is 50 %, met; with nothing spawned the value is 0, not
		// met. Index 2 scores 300 when met.
		Assert.Equal(new[] { expected, target, 2f, met ? 300f : 0f }, new[] { a.value, a.target, a.index, a.score });
	}

	[Fact]
	public void EachCategoryCountsTheKilledDestroyedAndEatenOfItsOwnTypes()
	{
		SendEndData d = EndData(When(0, Rule.TriggerType.Eaten, Rule.ValueType.Value, Rule.ConditionType.MoreThanOrEqual, 1, Type.Peasant));
		d.targets = new[] { Type.Peasant, Type.FootSoldier };
		d.animals = new[] { Type.Cow, Type.Sheep };
		// An empty building list counts nothing, not even the destroyed house, and marks that
		// category inactive.
		d.buildings = new Type[0];
		GameStats.RegisterEat(Type.Peasant);
		GameStats.RegisterEat(Type.Peasant);
		GameStats.RegisterKill(Type.FootSoldier);
		GameStats.RegisterDeath(Type.FootSoldier);
		GameStats.RegisterSpawn(Type.Cow);
		GameStats.RegisterKill(Type.Cow);
		GameStats.RegisterEat(Type.Sheep);
		GameStats.RegisterDeath(Type.HouseSmall);
		GameStats.RegisterEat(Type.Chicken);
		GameResult r = GameOver(d);
		// Targets: two peasants eaten, one foot soldier killed and one died = 4; animals: a cow
		// killed and a sheep eaten = 2; the cow's spawn and the chicken do not count.
		Assert.Equal(new[] { 4, 2, 0 }, r.statistics);
		Assert.Equal(new[] { true, true, false }, r.statisticIsActive);
		Assert.Empty(Host.errors);
	}
}
