/*
 * Tests debug overlays by reading what GUI recorded. Tap holds a key for exactly one step and
 * releases it for the next, so a cheat sees one press. Fps parses the counter's second drawn label
 * into its three numbers. The cheat test checks time scale, counter interval and autoplay keys,
 * and the animation test checks one bar per state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DebugTests : EngineTest
{
	static void Tap(KeyCode key)
	{
		Input.SetKey(key, true);
		Host.Step();
		Input.SetKey(key, false);
		Host.Step();
	}

	/// The counter's avg, min and max as drawn.
	static int[] Fps()
	{
		// ElementAt(1) takes the second label drawn. int.Parse throws if any of its lines is not a
		// whole number.
		return GUI.drawn.Where(d => d.kind == "label").ElementAt(1).text.Split('\n').Select(int.Parse).ToArray();
	}

	[Fact]
	public void CheatsSpeedUpTimeRefreshTheCounterAndToggleAutoplayWhileTheCounterMeasures()
	{
		FpsCounter counter = Hidden<FpsCounter>("Fps");
		counter.textStyle = counter.resultStyle = new GUIStyle();
		Cheats cheats = Hidden<Cheats>("Cheats");
		cheats.counter = counter;
		Show(counter, cheats);
		Host.Step();
		// Before a full second has passed, all three readings are 0.
		Assert.Equal(new[] { 0, 0, 0 }, Fps());
		Host.RunSeconds(1);
		// Readings of 29 to 30 after one second match the host's step rate.
		Assert.All(Fps(), f => Assert.InRange(f, 29, 30));
		Tap(KeyCode.Alpha5);
		Assert.Equal(5f, Time.timeScale);
		Host.RunSeconds(1);
		// At timeScale 5 the minimum drops to 5 or 6, while the maximum keeps the earlier 29 to
		// 30.
		Assert.InRange(Fps()[1], 5, 6);
		Assert.InRange(Fps()[2], 29, 30);
		Tap(KeyCode.Keypad5);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.4f, counter.updateInterval);
		Tap(KeyCode.Alpha6);
		Assert.Equal(0f, counter.updateInterval);
		Tap(KeyCode.Alpha9);
		Assert.True(Cheats.autoplay);
		Tap(KeyCode.Keypad9);
		Assert.False(Cheats.autoplay);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(AnimationDebugger.Mode.Weight, "idle 0.00|run 0.50|walk 1.00")]
	[InlineData(AnimationDebugger.Mode.NormalizedTime, "idle 0.00|run 0.50|walk 0.25")]
	public void AnimationDebuggerDrawsABarPerStateSortedByLayer(AnimationDebugger.Mode mode, string bars)
	{
		AnimationDebugger debug = Hidden<AnimationDebugger>("Giant");
		Animation anim = debug.gameObject.AddComponent<Animation>();
		anim["walk"].layer = 1;
		anim["walk"].clip.length = 2;
		anim["idle"].clip.length = anim["run"].clip.length = 1;
		anim.Play("walk");
		anim.Blend("run", 0.5f);
		debug.mode = mode;
		debug.monitorAllAnimations = debug.sortByLayer = true;
		// The second debugger has no Animation and must still draw without errors.
		Show(debug, Hidden<AnimationDebugger>("NoAnimation"));
		Host.RunSeconds(0.5f);
		GUI.Drawn[] boxes = GUI.drawn.Where(d => d.kind == "box").ToArray();
		// Walk is on layer 1, so it sorts last. By weight, run shows 0.50 from Blend. By
		// normalised time after 0.5 s, run reads 0.5/1 = 0.50 and walk reads 0.5/2 = 0.25. Idle is
		// not playing, so it reads 0.
		Assert.Equal(bars, string.Join("|", boxes.Select(d => d.text)));
		Assert.Equal(164f, boxes[1].rect.width, 2);
		Assert.Empty(Host.errors);
	}
}
