using System.Linq;
using UnityEngine;
using Xunit;

public class AudioTests : EngineTest
{
	/// <summary>
	/// xUnit makes a new instance for each test, so clearing the static PlayRandom.lastPlay here
	/// keeps plays recorded by one test from reaching the next.
	/// </summary>
	public AudioTests() { PlayRandom.lastPlay.Clear(); }

	/// <summary>
	/// The clip gets the name Playing searches for and the length the timing checks rely on; volume
	/// defaults to 1.
	/// </summary>
	static AudioAsset Sound(string name, float length, float volume = 1f)
	{
		AudioAsset a = new AudioAsset();
		a.name = name;
		a.clip = new AudioClip { name = name, length = length };
		a.volume = volume;
		return a;
	}

	static AudioPlayer PlayerPrefab()
	{
		GameObject prefab = Resources.Load<GameObject>("AudioPlayer");
		return prefab.GetComponent<AudioPlayer>() ?? prefab.AddComponent<AudioPlayer>();
	}

	static AudioSource[] Playing(string clip)
	{
		return Object.FindObjectsOfType<AudioSource>().Where(s => s.isPlaying && s.clip != null && s.clip.name == clip).ToArray();
	}

	static PlayRandom Random(string name, params AudioAsset[] assets)
	{
		PlayRandom r = Hidden<PlayRandom>(name);
		r.audioPlayer = PlayerPrefab();
		r.audioAssets = assets;
		return r;
	}

	[Fact]
	public void GiantHitYellsAndInGameMusicFadesIn()
	{
		PlayMusic music = Hidden<PlayMusic>("Music");
		music.gameObject.AddComponent<AudioSource>();
		music.gameObject.AddComponent<IngameMusicManager>();
		music.assets = new[] { Sound("song0", 30f, 0.8f), Sound("song1", 30f), Sound("song2", 30f, 0.6f) };
		music.delay = 0.5f;
		music.fadeDuration = 1f;
		Health health = Hidden<Health>("Giant");
		health.gameObject.tag = "Giant";
		health.gameObject.AddComponent<GiantHealth>();
		GameObject voice = Hidden("Voice");
		voice.transform.parent = new GameObject("Body") { transform = { parent = health.transform } }.transform;
		voice.AddComponent<PlayHurt>();
		PlayRandom yell = voice.AddComponent<PlayRandom>();
		yell.audioPlayer = PlayerPrefab();
		yell.audioAssets = new[] { Sound("yell", 1.5f) };
		Show(music, health, yell);
		Host.Step();

		IngameMusicManager.instance.StartMusic();
		Host.RunSeconds(0.3f);
		Assert.False(music.GetComponent<AudioSource>().isPlaying);
		// At 1.8 s both the 0.5 s delay and the 1 s fade are over, so song0 is expected at its
		// full asset volume of 0.8.
		Host.RunSeconds(1.5f);
		Assert.Equal(0.8f, Playing("song0").Single().volume, 3);

		// The hit on the giant is expected to reach PlayHurt on Voice, two levels below it under
		// Body, and start the yell.
		health.Damage(10, new GameObject("Spear"));
		Host.Step();
		Assert.Single(Playing("yell"));
		// 1.6 s outlasts the 1.5 s yell: its source and the AudioPlayer carrying it should be
		// gone, while Voice stays active.
		Host.RunSeconds(1.6f);
		Assert.Empty(Playing("yell"));
		Assert.Empty(Object.FindObjectsOfType<AudioPlayer>());
		Assert.True(voice.activeInHierarchy);

		// Song index 2 should replace song0 within the 1 s fade, leaving only song2 at its 0.6
		// volume.
		IngameMusicManager.instance.StartSong(2);
		Host.RunSeconds(1.1f);
		Assert.Empty(Playing("song0"));
		Assert.Equal(0.6f, Playing("song2").Single().volume, 3);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void APlayWithADelayPlaysAgainLaterAndKeepsItsObject()
	{
		PlayRandom step = Random("Peasant", Sound("step", 1f));
		step.delay = 0.4f;
		Show(step);
		// With delay 0.4, one Play is expected to give two plays of the 1 s step clip, both still
		// sounding at 0.5 s.
		step.Play();
		Host.RunSeconds(0.5f);
		Assert.Equal(2, Playing("step").Length);
		Assert.True(step != null && step.gameObject.activeInHierarchy);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ABuildingEnteredPlaysOneOfItsSoundsAndShakesTheCamera()
	{
		CameraShaker shaker = Hidden<CameraShaker>("Camera");
		GameObject house = Hidden("House");
		house.AddComponent<AttackDirectionSprites>();
		RandomBuildingAudioAndCameraShake crash = house.AddComponent<RandomBuildingAudioAndCameraShake>();
		crash.assets = new[] { Sound("crash", 1f) };
		crash.player = Hidden<AudioPlayer>("Player");
		crash.minInt = crash.maxInt = 2;
		Show(shaker, crash, crash.player);
		house.SendMessage("OnTriggerEnter");
		Host.Step();
		Assert.Single(Playing("crash"));
		Assert.True(shaker.isPlaying);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(2, 2)]
	public void RepeatsOfAnAssetWithinFiftyMillisecondsAreDropped(int frames, int plays)
	{
		AudioAsset hit = Sound("hit", 0.5f);
		PlayRandom a = Random("A", hit), b = Random("B", hit);
		Show(a, b);
		a.Play();
		Host.Step(frames);
		b.Play();
		Host.Step();
		Assert.Equal(plays, Playing("hit").Length);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(false, 0.4f)]
	public void ChannelVolumeScalesWhatPlaysAndPlayersFollowIt(bool muted, float heard)
	{
		PersistentLevelSettings.muted = muted;
		AudioAsset song = Sound("song", 60f), crowd = Sound("crowd", 10f, 0.8f);
		AudioPlayer player = Hidden<AudioPlayer>("Player");
		Show(player);
		// Unmuted, the crowd's 0.8 times the 0.5 passed to PlayAsset gives the 0.4 heard, and the
		// song's source is expected at 0.4 / 0.4 = 1.
		song.Play(AudioAsset.Channel.Music);
		player.PlayAsset(crowd, 0.5f);
		Host.Step();
		Assert.Equal(heard, player.GetComponent<AudioSource>().volume, 3);
		Assert.Equal(heard / 0.4f, song.source.volume, 3);
		Assert.True(song.source.loop && song.source.isPlaying);

		// No frame is stepped after the flip, so the playing source must follow at once: 0.4 − 0.4
		// = 0 when muting.
		PersistentLevelSettings.muted = !muted;
		Assert.Equal(0.4f - heard, player.GetComponent<AudioSource>().volume, 3);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void MuteButtonTogglesThePersistedMuteAndSilencesWhatPlays()
	{
		MuteButton button = Hidden<MuteButton>("Mute");
		button.clickSound = Sound("click", 0.2f);
		AudioPlayer player = Hidden<AudioPlayer>("Player");
		Show(button, player);
		player.PlayAsset(Sound("ambience", 20f, 0.7f));
		Vector2 at = new Vector2(Screen.width * 0.01f + 2f, Screen.height * 0.04f + 2f);

		GUI.QueueClick(at);
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("muted", 0));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0f, player.GetComponent<AudioSource>().volume);
		Assert.Single(Playing("click"));

		GUI.QueueClick(at);
		Host.Step();
		Assert.False(PersistentLevelSettings.muted);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0.7f, player.GetComponent<AudioSource>().volume, 3);
		Assert.Empty(Host.errors);
	}
}
