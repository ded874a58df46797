/*
 * Shows the end-of-game results: a score that rolls up, one animated row for each statistic, a
 * footprint bonus line, a star rank, achievement rows, and the Restart and Post Score buttons.
 * Activate resets every animation list and subscribes OnGameResult. OnGameResult stores the result
 * and the total to roll up to, then sets gotResult; until then no statistic rows are drawn. Draw
 * advances the scale and alpha lists by fixed steps per frame. At the end of each frame it
 * replaces the achievement lists from ResultManagerInstance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class ResultScreen : InterfaceScreen
{
	/// <summary>
	/// This is the upper bound for the grow animations. A statistic's scale stops adding 0.02 once
	/// it reaches the bound, and an achievement's scale grows toward alpha * maxScale.
	/// </summary>
	private const float maxScale = 8.0f;

	public Texture2D dialogBackground;
	public Texture2D emptyStar;
	public Texture2D silverStar;
	public Texture2D silverStarHighlighted;
	public Texture2D goldStar;
	public Texture2D goldStarHighlighted;
	public GUIStyleAsset titleStyle;
	public GUIStyleAsset scoreStyle;
	public GUIStyleAsset scorePointsStyle;
	public GUIStyleAsset statsStyle;
	public GUIStyleAsset descriptionStyle;
	public GUIStyleAsset pointsStyle;
	public GUIStyleAsset buttonsStyle;
	public GUIStyleAsset starsStyle;
	public AudioAsset clickSound;
	public AudioAsset scoreRollingSound;
	public AudioAsset onAppearSound;
	public AudioAsset achievedSound;
	public AudioAsset notAchievedSound;
	public AudioPlayer audioPlayer;

	/// <summary>
	/// firstResultScreen is true only from Activate until the end of the first Draw. It is also
	/// passed to GetAchievementsStatuses.
	/// </summary>
	private bool firstResultScreen, assignAchievements;
	private int starClicked;
	private GameResult gameResult;
	private bool gotResult;
	private float menuBtnScale, postBtnScale, boardBtnScale, frameAlpha, buttonsAlpha, starsArrayAlpha, statsLabelsAlpha;
	private int currentScore, scoreToAdd;
	private string postBtnLabel;
	/// <summary>
	/// statsAlphas and statsScales hold one entry for each index below Statistic.NUM_VALUES. The
	/// achievement lists hold one entry for each index below Achievement.NUM_VALUES.
	/// </summary>
	private List<float> statsAlphas, statsScales, achievementsAlphas, achievementsScales;
	private List<AchievementStatus> achievements;


	public override void Activate()
	{
		// Activate must run before Draw, because it creates the lists that Draw indexes for every
		// statistic and achievement.
		firstResultScreen = true;
		gotResult = false;
		postBtnLabel = "Post Score";
		// Stats start at alpha 1 and scale 0, and only achievement 0 starts visible.
		menuBtnScale = postBtnScale = boardBtnScale = frameAlpha = buttonsAlpha = 1.0f;
		statsAlphas = new List<float>();
		for (int i = 0; i < (int)Statistic.NUM_VALUES; ++i)
			statsAlphas.Add(1.0f);
		statsScales = new List<float>();
		for (int i = 0; i < (int)Statistic.NUM_VALUES; ++i)
			statsScales.Add(0.0f);
		statsLabelsAlpha = starsArrayAlpha = 0.0f;

		achievements = new List<AchievementStatus>();
		achievementsAlphas = new List<float>();
		achievementsScales = new List<float>();
		for (int i = 0; i < (int)Achievement.NUM_VALUES; ++i)
		{
			// Only index 0 starts at alpha 1 and scale 1; every other achievement starts at 0.
			achievementsAlphas.Add(i == 0 ? 1.0f : 0.0f);
			achievementsScales.Add(i == 0 ? 1.0f : 0.0f);
			achievements.Add(AchievementStatus.NotAchieved);
		}

		// OnGameResult fills gameResult and sets gotResult, and the statistic rows in Draw wait
		// for that.
		GameState.OnGameResult += OnGameResult;

		// currentScore starts at 0 and is rolled toward scoreToAdd in Draw.
		currentScore = 0;

		audioPlayer.Reset();
		// The appear sound is queued 0.4 s in, ahead of the rolling sound.
		audioPlayer.PlayDelayed(onAppearSound, AudioAsset.Channel.UI, 0.4f);
		// The rolling sound starts 0.8 s in and is given the clip's full length.
		audioPlayer.PlayDelayed(scoreRollingSound, AudioAsset.Channel.UI, 0.8f, scoreRollingSound.source.clip.length);
	}

	/// <summary>
	/// Removes the result handler when this screen object is destroyed.
	/// </summary>
	void OnDestroy() { GameState.OnGameResult -= OnGameResult; }

	public void OnGameResult(GameResult result)
	{
		// The score comes from ResultManagerInstance.gameResult, not from the result argument, so
		// that must be set before this event fires.
		scoreToAdd = ResultManagerInstance.gameResult.TotalScore();

		gameResult = result;
		// gotResult gates the statistic rows and makes the star array visible in Draw.
		gotResult = true;
	}

	public override void Draw()
	{
		// The roll below adds ceil(total * frame time / clip length) each frame, capped at the
		// total. With a 3000 total, a 2 s clip and 0.016 s frames, it adds 24 per frame.
		GUIPositions.Label(new Rect(Screen.width * 0.5f, GUIPositions.Pos(6), 0.0f, 0.0f), "Result", titleStyle.style, true, frameAlpha);

		// The score rolls up to the result's total over the rolling sound's length, in real time
		// since the game is stopped.
		if (currentScore < scoreToAdd) { currentScore = Mathf.Min(scoreToAdd, currentScore + Mathf.CeilToInt(scoreToAdd * Time.unscaledDeltaTime / scoreRollingSound.source.clip.length)); }

		Rect scoreFrameRect = new Rect((Screen.width - 1080.0f) * 0.5f, GUIPositions.Pos(8), 1080.0f, 400.0f);
		// The frame's alpha is read from one pixel of the background texture at x 540, and the
		// score label below reuses the same value.
		GUIPositions.Draw(Alignment.Center, dialogBackground, 1080.0f, 400.0f, scoreFrameRect, dialogBackground.GetAlphaOfPixel(540, Mathf.RoundToInt(GUIPositions.Pos(12)) + 52));

		GUIPositions.Label(new Rect(Screen.width * 0.5f, GUIPositions.Pos(12), 0.0f, 0.0f), "SCORE: " + currentScore.ToString(), scoreStyle.style, true, dialogBackground.GetAlphaOfPixel(540, Mathf.RoundToInt(GUIPositions.Pos(12)) + 52));

		// This is a copy of the stats style, centred and 64 px high, using the buttons' text
		// colour at statsLabelsAlpha. It also styles the Achievements heading.
		GUIStyle statsButtonStyle = new GUIStyle(statsStyle.style);
		statsButtonStyle.alignment = TextAnchor.MiddleCenter;
		statsButtonStyle.fixedHeight = 64.0f;
		statsButtonStyle.normal.textColor = new Color(buttonsStyle.style.normal.textColor.r, buttonsStyle.style.normal.textColor.g, buttonsStyle.style.normal.textColor.b, statsLabelsAlpha);
		GUIPositions.Label(new Rect(Screen.width * 0.5f, GUIPositions.Pos(18), 0.0f, 0.0f), "Stats", statsButtonStyle, true);

		for (int i = 0; i < (int)Statistic.NUM_VALUES; ++i)
		{
			// A stat with alpha below 1 grows by 0.02 a frame toward maxScale while fading, with
			// quadratic damping. At scale 8 the damping is 8*8*0.00004 = 0.00256.
			if (statsAlphas[ i ] < 1.0f)
			{
				statsScales[ i ] += statsScales[ i ] < maxScale ? 0.02f : 0.0f;
				// The fade step shrinks as the scale nears maxScale. At scale 0, alpha drops by 8
				// * 0.0008 = 0.0064 per frame.
				statsAlphas[ i ] = Mathf.Clamp01(statsAlphas[ i ] - Mathf.Abs(maxScale - statsScales[ i ]) * 0.0008f);
				statsScales[ i ] -= statsScales[ i ] * statsScales[ i ] * 0.00004f;
			}
			else if (statsScales[ i ] > 1.0f)
			{
				// Once fully visible, an enlarged stat shrinks back toward 1.
				statsScales[ i ] = Mathf.Clamp(statsScales[ i ] - statsScales[ i ] * statsScales[ i ] * 0.00004f, 1.0f, maxScale);
			}
		}

		// Rows are inset 200 px on each side, so on a 1080 px wide screen rectWidth is 1080 - 400
		// = 680.
		float margin = 200.0f;
		float rectWidth = Screen.width - 2.0f * margin;
		for (int i = 0; i < (int)Statistic.NUM_VALUES; ++i)
		{
			if (gotResult)
			{
				// Rows start at Pos(22.5) and step down 60 px for each statistic index.
				var lineHeight = GUIPositions.Pos(22.5f) + i * 60;

				var wScale = statsScales[ (int)Statistic.HumansEaten ];
				// A negative HumansEaten scale becomes 2.2, and Clamp01 then keeps the width
				// factor at 1.
				if (wScale < 0f) { wScale = 2.2f; }

				// As a row's alpha falls, its rect moves left and narrows by up to half. The
				// HumansEaten row's width is also multiplied by its clamped scale, so that row has
				// zero width while its scale is 0.
				var rect = new Rect(margin - (1.0f - statsAlphas[ i ]) * Screen.width * 0.05f * Time.deltaTime, lineHeight, (rectWidth - rectWidth * 0.5f * (1.0f - statsAlphas[ i ])) * (i == (int)Statistic.HumansEaten ? Mathf.Clamp01(wScale) : 1f), 60);
				var textColor = new Color(descriptionStyle.style.normal.textColor.r, descriptionStyle.style.normal.textColor.g, descriptionStyle.style.normal.textColor.b, statsAlphas[ i ]);

				// Only statistics flagged active are drawn. Inactive rows still reach the
				// footprint and fruit checks further down.
				if (gameResult.statisticIsActive[ i ])
				{
					var text = gameResult.statistics[ i ].ToString() + " " + ResultManagerInstance.GetStatisticsInfo((Statistic)i).description;

					if (i == (int)Statistic.HumansEaten)
					{
						// Once its scale reaches 1, HumansEaten gets an enlarged title-case label
						// with alpha (scale - 1.2) * 0.4. At scale 8 that alpha is 2.72.
						if (statsScales[ i ] >= 1f)
						{
							Rect textRect = new Rect(-(statsScales[ i ] - maxScale) * Screen.width * 0.05f * Time.deltaTime, lineHeight + 18.0f, Screen.width, 60);
							GUIStyle moddedStatsStyle = new GUIStyle(statsStyle.style);
							moddedStatsStyle.normal.textColor = new Color(moddedStatsStyle.normal.textColor.r, moddedStatsStyle.normal.textColor.g, moddedStatsStyle.normal.textColor.b, (statsScales[ i ] - 1.2f) * 0.4f);

							try
							{
								// A font size that does not fit in an int falls back to 135.
								moddedStatsStyle.fontSize = (int)(moddedStatsStyle.fontSize * statsScales[ i ] * 0.8f);
							}
							catch (System.OverflowException)
							{
								moddedStatsStyle.fontSize = 135;
							}

							// From here textColor takes its RGB from the enlarged style. Its alpha
							// is 1 - statsAlphas, or 1 when that value is not positive.
							textColor = new Color(moddedStatsStyle.normal.textColor.r, moddedStatsStyle.normal.textColor.g, moddedStatsStyle.normal.textColor.b, 1f - statsAlphas[ i ] > 0f ? 1f - statsAlphas[ i ] : 1f);
							GUIPositions.Label(textRect, text.ToTitleCase(), moddedStatsStyle, false, (statsScales[ i ] - 1f) * 0.001f);
						}
					}

					// The bar texture depends on the statistic's texture kind: Good, Bad, or the
					// dive texture for any other kind. It is drawn Pos(50) below the row.
					GUI.DrawTexture(new Rect(rect.position + new Vector2(0f, GUIPositions.Pos(50f)), rect.size),
						ResultManagerInstance.GetStatisticsInfo((Statistic)i).textureEnum == StatisticsInfo.StatisticTexture.Good ? GUIPositions.goodTex.Texture :
						(ResultManagerInstance.GetStatisticsInfo((Statistic)i).textureEnum == StatisticsInfo.StatisticTexture.Bad ?
						GUIPositions.badTex.Texture : GUIPositions.diveTex.Texture),
					ScaleMode.ScaleToFit, true, 0f, textColor, 0, 0);

					// Every other row always gets the plain description. HumansEaten gets it only
					// while its scale is below 1, so that row shows one of its two labels at a
					// time.
					if (i != (int)Statistic.HumansEaten || (statsScales[ i ] < 1f))
					{
						GUIPositions.Label(new Rect(
							Screen.width * 0.5f,
							lineHeight + rect.height * 0.5f,
							0.0f,
							0.0f),
							text.ToTitleCase(),
							descriptionStyle.style,
							true,
							statsScales[ i ] * 0.1f,
							1f - statsAlphas[ i ],
							margin + 100);
					}
				}

				// Only row 0 shows the footprint line, and only once its rect is at least
				// rectWidth + margin wide.
				if (gameResult.footprintsPlayed && i == 0 && rect.width >= rectWidth + margin)
				{
					if (firstResultScreen)
					{
						// The 1500 bonus is added only while firstResultScreen is true, which is
						// the first Draw.
						currentScore += gameResult.footprintsPlayed && ResultManagerInstance.footprintsBonus ? 1500 : 0;
						// On that first Draw only, the achieved sound is queued 1.3 s later.
						audioPlayer.PlayDelayed(achievedSound, AudioAsset.Channel.UI, 1.3f);
					}
					// The footprint icon's width scales with screen width: 80 px at 1080 wide, 160
					// px at 2160 wide.
					GUIPositions.Draw(Alignment.Center, GUIPositions.footprintTex.Texture, 80.0f * Screen.width / 1080.0f, 80.0f,
						new Rect(
							Screen.width * 0.5f - 480.0f,
							lineHeight - rect.height,
							80.0f * Screen.width / 1080.0f,
							80.0f), 1f - statsAlphas[ i ]);

					if (ResultManagerInstance.footprintsBonus)
					{
						GUIStyle moddedStatsStyle = new GUIStyle(statsStyle.style);
						moddedStatsStyle.alignment = TextAnchor.MiddleRight;
						moddedStatsStyle.normal.textColor = new Color(buttonsStyle.style.normal.textColor.r, buttonsStyle.style.normal.textColor.g, buttonsStyle.style.normal.textColor.b, 1f - statsAlphas[ i ]);
						GUIPositions.Label(new Rect(Screen.width * 0.5f + 100, lineHeight - rect.height + 5.0f, 0.0f, 0.0f), "+ 1500", moddedStatsStyle);
					}

					// The found-items line and the footprint achievements appear only once row 0's
					// alpha is below 0.5.
					if (statsAlphas[ i ] < 0.5f)
					{
						// Only starRect's x and y are used below, and the drawn images are shifted
						// left by the row width.
						Rect starRect = new Rect(100 + (1.0f - statsAlphas[ i ]) * margin * Time.deltaTime, lineHeight + rect.height - 5.0f, 60 + (statsScales[ i ] - 1.0f) * 80.0f, 60 * statsScales[ i ]);

						if (ResultManagerInstance.footprintsBonus)
							GUIPositions.Draw(Alignment.Center,
							GUIPositions.gotFpPointsTex.Texture,
							60.0f + 2f * rect.width, 60.0f, new Rect(starRect.x - rect.width, starRect.y, 60.0f + 2f * rect.width, 60), 1f - statsAlphas[ i ]);

						else
							GUIPositions.Draw(Alignment.Center,
							GUIPositions.gotFootprintsTex.Texture,
							60.0f + 2f * rect.width, 60.0f, new Rect(starRect.x - rect.width, starRect.y, 60.0f + 2f * rect.width, 60), 1f - statsAlphas[ i ]);

						GUIPositions.Label(new Rect(
							Screen.width * 0.5f, lineHeight + rect.height - 5.0f + 30.0f,
							0.0f, 0.0f), 
							ResultManagerInstance.footprintsBonus ? "Found Both Items" : "Found the Fabled Footprints",
							descriptionStyle.style, 
							true, 
							1f - statsAlphas[ i ], 
							0f, 
							margin + 100);

						// Called every frame the branch holds, so each call restarts its animator
						// and queues another sound.
						MaintainAchievement(Achievement.SignedTheBack);

						if (ResultManagerInstance.footprintsBonus)
							MaintainAchievement(Achievement.WhereIsHe);
					}
				}

				// Whenever fruit was eaten and row 0 is wide enough, the achieved sound is queued
				// 1 s later on that frame.
				if (gameResult.fruitEaten && i == 0 && rect.width >= rectWidth + margin)
				{
					audioPlayer.PlayDelayed(achievedSound, AudioAsset.Channel.UI, 1f);
				}
			}
		}

		// The rank comes from the shared ResultManagerInstance.gameResult, not from the result
		// this screen received.
		if (gotResult) { starsArrayAlpha = 1.0f; }
		GUIPositions.DrawStarsArray((int)ResultManagerInstance.gameResult.Ranked(), 450.0f, 85.0f, new Rect((Screen.width - 450.0f) * 0.5f, GUIPositions.Pos(38), 450.0f, 85.0f), starClicked, starsArrayAlpha);

		GUIPositions.Label(new Rect(Screen.width * 0.5f, GUIPositions.Pos(42), 0.0f, 0.0f), "Achievements", statsButtonStyle, true, statsLabelsAlpha);

		for (int i = 0; i < (int)Achievement.NUM_VALUES; ++i)
		{
			// Each scale climbs 0.02 per frame while it is below alpha * maxScale, and after that
			// it is multiplied by its alpha. An alpha of 0 holds the scale at 0; an alpha of 1
			// lets it reach 8 and stay there.
			if (achievementsScales[ i ] < achievementsAlphas[ i ] * maxScale)
				achievementsScales[ i ] += 0.02f;
			else
				achievementsScales[ i ] = achievementsAlphas[ i ] * achievementsScales[ i ];
		}
		for (int i = 0; i < (int)Achievement.NUM_VALUES; ++i)
		{
			// While footprints were played, SignedTheBack is not drawn in this list.
			if (achievementsAlphas[ i ] < 1.0f && !(ResultManagerInstance.gameResult.footprintsPlayed && i == (int)Achievement.SignedTheBack))
			{// animate new achievement progression

				// Achievement rows start at Pos(45.5) and are 60 px apart.
				var rectHeight = GUIPositions.Pos(45.5f) + i * 60;

				var wDif = achievementsScales[ i ];
				var hDif = achievementsAlphas[ i ] * maxScale;

				// When scale equals alpha*maxScale the factor is 1 - h + w, which is 1; otherwise
				// it is the scale.
				var achWidth = (rectWidth - (200.0f)) * (wDif == hDif ? (1f - hDif) + wDif : wDif);
				{
					var rect = new Rect(100 - (1.0f - achievementsAlphas[ i ]) * margin * Time.deltaTime, rectHeight, achWidth, 60);
					var textColor = new Color(descriptionStyle.style.normal.textColor.r, descriptionStyle.style.normal.textColor.g, descriptionStyle.style.normal.textColor.b, Mathf.Clamp01(achievementsScales[ i ]));

					// The tint is textColor while alpha exceeds scale / 16, and GUI.color
					// otherwise. At scale 8 and alpha 1, that test is 1 > 0.5.
					GUI.DrawTexture(rect, achievements[ i ] == AchievementStatus.Achieved ? GUIPositions.goodTex.Texture : GUIPositions.diveTex.Texture, ScaleMode.ScaleToFit, true, achievementsAlphas[ i ] > (achievementsScales[ i ]) / 16f ? 0f : achievementsAlphas[ i ], achievementsAlphas[ i ] > (achievementsScales[ i ]) / 16f ? textColor : GUI.color, 0, 0);

					// SignedTheBack's description is hidden once its scale reaches 1.
					if (i != (int)Achievement.SignedTheBack || wDif < 1f)
					{
						GUIPositions.Label(new Rect(
							Screen.width * 0.5f,
							rectHeight + rect.height * 0.5f,
							0.0f,
							0.0f),
							ResultManagerInstance.GetAchievementsInfo((Achievement)i).description.Trim(),
							descriptionStyle.style,
							true,
							(achievementsScales[ i ]) * 0.1f,
							1f - achievementsAlphas[ i ],
							margin + 100);
					}
				}
			}
		}

		// Replaces the achievement lists every frame, so edits made earlier in this Draw last only
		// this frame.
		ResultManagerInstance.GetAchievementsStatuses(gameResult, out achievements, out achievementsAlphas, firstResultScreen);
		// Cleared only after the status refresh, so that call receives true on the first Draw
		// alone.
		firstResultScreen = false;

		float prevScale = menuBtnScale;
		Rect mainMenuRect = new Rect(Screen.width * 0.5f - 150.0f, GUIPositions.Pos(52), 0.0f, 0.0f);
		menuBtnScale = Helpers.GetButtonScale(mainMenuRect);

		if (prevScale != 1.0f && menuBtnScale == 1.0f)
		{
			clickSound.Play(AudioAsset.Channel.UI);
		}

		GUIPositions.LabelButton(Alignment.Center, mainMenuRect, buttonsAlpha, "Restart", buttonsStyle.style, () =>
		{
			// Resets the game-over state and revival flag as the game scene reloads.
			SceneManager.LoadScene(Scene.Game.ToString());
			GameState.GameOver = false;
			GiantSpawner.canRevive = true;
		}, menuBtnScale);
		Rect postScoreRect = new Rect(Screen.width * 0.5f - 150.0f, GUIPositions.Pos(58), 0.0f, 0.0f);

		prevScale = postBtnScale;
		postBtnScale = Helpers.GetButtonScale(postScoreRect);

		if (prevScale != 1.0f && postBtnScale == 1.0f)
		{
			clickSound.Play(AudioAsset.Channel.UI);
		}

		GUIPositions.LabelButton(Alignment.Center, postScoreRect, buttonsAlpha, postBtnLabel, buttonsStyle.style, () =>
		{
			postScoreRect = new Rect(Screen.width * 0.5f - 150.0f, GUIPositions.Pos(58), 0.0f, 0.0f);
			AuthenticateAndPostScore();
			// Saves the pre-saved result, then clears it so it is saved only once.
			ResultManagerInstance.SaveResult(ResultManager.preSavedResult);
			ResultManager.preSavedResult = null;
		}, postBtnScale);
	}

	/// <summary>
	/// Posts at once when the user is already signed in. Otherwise it authenticates first, and the
	/// callback posts whatever the outcome.
	/// </summary>
	private void AuthenticateAndViewLeaderboard()
	{
		if (Social.localUser.authenticated)
		{
			Debug.Log("Authenticated, posting score to:"+GooglePlaySingleton.LeaderboardId2);
			PostScore();
		}
		else
		{
			Social.localUser.Authenticate(OnAuthenticatedViewLeaderboard);
		}
	}

	private void AuthenticateAndPostScore()
	{
		// authenticate
		Debug.Log("connection status: ");
		// The callback only logs; no score is posted on this path.
		Social.localUser.Authenticate(OnAuthenticatedPostScore);
	}

	private void PostScore()
	{
		// The leaderboard and the cloud save both get the same total, read before gameResult is
		// cleared below.
		GooglePlaySingleton.Instance.SubmitScoreToGlobalLeaderboard(ResultManagerInstance.gameResult.TotalScore());

		GooglePlaySingleton.Instance.SaveCloudScore(ResultManagerInstance.gameResult.TotalScore());

		// Clears the shared result after posting; code that reads gameResult afterwards finds it
		// null.
		ResultManagerInstance.gameResult = null;
		postBtnLabel = "Score Posted...";
	}

	/// <summary>
	/// A static delegate bound to OnAuthenticated, which logs the outcome and clears the shared
	/// gameResult.
	/// </summary>
	static System.Action<bool> logAuthenticationResult=new System.Action<bool>(OnAuthenticated);
	static void OnAuthenticated(bool success)
	{
		Debug.Log("Authenticated: " + (success ? "Success" : "Fail"));
		ResultManagerInstance.gameResult = null;
	}

	void OnAuthenticatedViewLeaderboard(bool success)
	{
		Debug.Log("Authenticated: " + (success ? "Success" : "Fail"));
		PostScore();
	}

	void OnAuthenticatedPostScore(bool success)
	{
		Debug.Log("Authenticated: " + (success ? "Success" : "Fail"));
	}

	/// <summary>
	/// Each call restarts an animator keyed "achievementscale" plus the index and queues the sound
	/// 2.3 s later. No field or property here has that name, so only animProgress is written.
	/// </summary>
	void MaintainAchievement(Achievement a)
	{
		ResultManagerInstance.MaintainAchievement(a);
		// Marks the achievement locally as well as in the result manager.
		achievements[ (int)a ] = AchievementStatus.Achieved;
		StartCoroutine(Animator("achievementscale" + (int)a, 0f, 1f, 2f));
		audioPlayer.PlayDelayed(achievedSound, AudioAsset.Channel.UI, 2.3f);
	}
}
