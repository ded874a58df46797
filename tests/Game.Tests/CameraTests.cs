/*
 * Tests of the camera rig. Rig makes a MainCamera-tagged view with a CameraControl holding two
 * layers, index 1 drawn over index 0, and a shaker as the default additive script. Tests drive it
 * through a main script, or by cutting layers to CameraFixedSpot targets built by Spot, and read
 * the view's pose and field of view after stepping time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CameraTests : LevelScene
{
	CameraControl _control;
	Camera _view;

	void Rig(CameraScript main)
	{
		_view = Hidden<Camera>("View");
		_view.gameObject.tag = "MainCamera";
		// Any camera already in _cam loses the MainCamera tag, so the new view is the only one
		// carrying it.
		if (_cam != null) _cam.gameObject.tag = "Untagged";
		_control = _view.gameObject.AddComponent<CameraControl>();
		_control.mainCamera = _view; _control.mainScript = main;
		_control.layers = new List<CameraLayer> { new CameraLayer(null, 0), new CameraLayer(null, 1) };
		_control.defaultAdditiveScript = _view.gameObject.AddComponent<CameraShaker>();
		Show(_control);
	}

	static CameraFixedSpot Spot(float x)
	{
		// The spot at (x,0,0) looks one unit along +z, so a camera cut to it stands at x and faces
		// forward.
		CameraFixedSpot spot = Hidden<CameraFixedSpot>("Spot");
		spot.transform.position = new Vector3(x, 0, 0);
		spot.targetPosition = new Vector3(x, 0, 1);
		Show(spot);
		return spot;
	}

	[Fact]
	public void CameraFollowsTheGiantFromBehindAndBlendsToNewSettings()
	{
		GiantSpawner spawner = Level();
		spawner.spawnOnStart = true;
		CameraFollowGiantCurve follow = Hidden<CameraFollowGiantCurve>("GiantCam");
		follow.giantSpawner = spawner;
		follow.settings = new CameraFollowGiantCurve.CameraSettings();
		SetCameraSettingsOnTrigger near = Trigger<SetCameraSettingsOnTrigger>("Near");
		near.settings = new CameraFollowGiantCurve.CameraSettings { distFromGiant = 10, upOffset = 5, fieldOfView = 60 };
		Show(follow, spawner);
		Rig(follow);
		SkyDomeToCamera sky = Hidden<SkyDomeToCamera>("Sky");
		Show(sky, near);
		Host.Step();
		Transform giant = spawner.instance.transform;
		foreach (float seconds in new[] { 1f, 1f })
		{
			Host.RunSeconds(seconds);
			// Default settings are expected to hold the camera 20 up and 45 behind the giant,
			// facing +z, with the sky dome following the camera.
			Near(giant.position + new Vector3(0, 20, -45), _view.transform.position, 0.05f);
			Near(Vector3.forward, _view.transform.forward, 0.01f);
			Assert.Equal(_view.transform.position, sky.transform.position);
		}
		Assert.Equal(90f, _view.fieldOfView);
		// Moving the Near trigger onto the giant applies its settings; after 1.1 s the blend to 5
		// up, 10 behind and 60° should be done.
		near.transform.position = giant.position;
		Host.RunSeconds(1.1f);
		Near(giant.position + new Vector3(0, 5, -10), _view.transform.position, 0.05f);
		Assert.Equal(60f, _view.fieldOfView, 1);
		CameraShaker.instance.ShakeOnce(1, 2, 0.1f, 0.1f, true);
		CameraShaker.instance.ShakeOnce(3, 2, 1f, 1f, false);
		Host.Step(3);
		// After three frames the shake is expected to lift the camera between 0.1 and 0.7 with no
		// sideways drift; 0.2 s later it should be back on the settled spot.
		Vector3 offset = _view.transform.position - giant.position - new Vector3(0, 5, -10);
		Assert.True(offset.y > 0.1f && offset.y <= 0.7f && Mathf.Abs(offset.x) < 0.01f, offset.ToString());
		Host.RunSeconds(0.2f);
		Near(giant.position + new Vector3(0, 5, -10), _view.transform.position, 0.05f);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void WithNoCameraAssignedTheControlWaitsAFrameForItsOwn()
	{
		// With mainCamera cleared, the control is expected to find the view within two frames and
		// place it at the spot's x of 5.
		Rig(Spot(5));
		_control.mainCamera = null;
		Host.Step(2);
		Assert.Equal(5f, _view.transform.position.x);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(0f, 0f, 5f)]
	[InlineData(1f, 1f, 0f)]
	public void ZeroDurationCutsAndOnlyThoseCutToNull(float duration, float weight, float cameraX)
	{
		Rig(Spot(5));
		_control.layers[0].CutTo(Spot(0), 0, true, EasingType.Linear);
		Host.Step();
		Assert.Equal(Vector3.zero, _view.transform.position);
		// Duration 0 is expected to drop layer 0 to weight 0 at once, handing the camera back to
		// the main spot at x 5. With duration 1 the layer still has weight 1 after 1.1 s, and the
		// camera stays at x 0.
		_control.layers[0].CutTo(null, duration, true, EasingType.Linear);
		Host.RunSeconds(duration + 0.1f);
		Assert.Equal(weight, _control.layers[0].weight);
		Assert.Equal(cameraX, _view.transform.position.x);
	}

	[Theory]
	[InlineData(EasingType.Linear, 0.25f)]
	[InlineData(EasingType.SlowInOut, 0.0625f)]
	public void CrossfadeEasesALayerInOverTheLayerBelow(EasingType easing, float quarter)
	{
		Rig(null);
		_control.layers[0].CutTo(Spot(0), 0, true, EasingType.Linear);
		_control.layers[1].CutTo(Spot(9), 2, true, easing);
		// After 0.5 s of a 2 s fade, Linear gives weight 0.25 and SlowInOut 0.0625, which is 0.25
		// squared. The expected x, 9·w/(1+w), weighs layer 0 at x 0 by 1 and layer 1 at x 9 by w:
		// 1.8 for Linear. Once the fade ends, both weigh 1, giving 4.5.
		Host.RunSeconds(0.5f);
		Assert.True(_control.layers[1].fading);
		Assert.Equal(quarter, _control.layers[1].weight, 1);
		Assert.Equal(9 * quarter / (1 + quarter), _view.transform.position.x, 1);
		Host.RunSeconds(1.6f);
		Assert.False(_control.layers[1].fading);
		Assert.Equal(4.5f, _view.transform.position.x, 3);
	}

	[Fact]
	public void PanOrbitsTheGiantFromOriginToDestination()
	{
		Rig(null);
		SceneState.mainGiantEntity = Hidden("Giant");
		CameraPanToTarget pan = Hidden<CameraPanToTarget>("Pan");
		pan.originPos = new GameObject("From").transform; pan.originPos.position = new Vector3(10, 0, 0);
		pan.destinationPos = new GameObject("To").transform; pan.destinationPos.position = new Vector3(0, 0, 10);
		pan.easeType = EasingType.Linear; pan.forceWorldUp = true; pan.startFov = 80; pan.destFov = 40;
		Show(pan);
		Host.Step(2);
		_control.layers[0].CutTo(pan, 0, true, EasingType.Linear);
		Host.RunSeconds(0.5f);
		// Halfway along a linear pan from (10,0,0) to (0,0,10), the camera should be at radius 10
		// and 45°, about (7.07,0,7.07), facing the origin, with field of view midway between 80
		// and 40.
		Near(new Vector3(7.07f, 0, 7.07f), _view.transform.position, 0.3f);
		Near(-_view.transform.position.normalized, _view.transform.forward, 0.01f);
		Assert.Equal(60f, _view.fieldOfView, 0);
		Host.RunSeconds(0.6f);
		Near(new Vector3(0, 0, 10), _view.transform.position);
		Assert.Equal(40f, _view.fieldOfView);
		SceneState.mainGiantEntity = null;
	}

	[Fact]
	public void APanWithNoEndsHoldsTheCameraAtItsOwnSpot()
	{
		Rig(null);
		SceneState.mainGiantEntity = Hidden("Giant");
		CameraPanToTarget pan = Hidden<CameraPanToTarget>("Pan");
		pan.transform.position = new Vector3(0, 0, -10);
		Show(pan);
		Host.Step(2);
		_control.layers[0].CutTo(pan, 0, true, EasingType.Linear);
		Host.RunSeconds(0.5f);
		// With no origin or destination set, the camera is expected to stay at the pan object's
		// own position, facing +z.
		Near(new Vector3(0, 0, -10), _view.transform.position);
		Near(Vector3.forward, _view.transform.forward);
		SceneState.mainGiantEntity = null;
	}
}
