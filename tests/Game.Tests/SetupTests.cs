/*
 * Tests that build small scenes by hand, attach the components under test, advance the host by
 * frames or seconds, and check the resulting transforms, materials, activity and destruction. Mat
 * and New create tinted materials and named child objects, Host.Step and Host.RunSeconds drive
 * time, and most tests finish by asserting that Host.errors is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SetupTests : LevelScene
{
	/// <summary>
	/// Loads the named material and tints it, so later assertions can tell materials apart by color
	/// alone.
	/// </summary>
	static Material Mat(string name, Color color)
	{
		Material m = Resources.Load<Material>(name);
		m.color = color;
		return m;
	}

	/// <summary>
	/// Passing false to SetParent keeps the new object's local position, rotation and scale at
	/// their defaults under the parent.
	/// </summary>
	static T New<T>(string name, Component parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		return go.AddComponent<T>();
	}

	[Fact]
	public void ObjectsPickTheirLooksOnStart()
	{
		Material red = Mat("Red", Color.red), blue = Mat("Blue", Color.blue), brick = Mat("Brick", Color.green);
		RandomMaterial cart = New<RandomMaterial>("Cart");
		cart.gameObject.AddComponent<MeshRenderer>();
		cart.materials = new[] { red, blue };
		RandomSizeOnStart tent = New<RandomSizeOnStart>("Tent");
		tent.transform.localScale = new Vector3(2, 2, 2);
		ChangePeasantClothesOnStartUp clothes = New<ChangePeasantClothesOnStartUp>("Clothes");
		clothes.renderers = new Renderer[] { New<MeshRenderer>("Body", clothes), New<MeshRenderer>("Legs", clothes) };
		clothes.materials = new[] { red, blue };
		clothes.choseOne = new[] { new GameObject("Hat"), new GameObject("Hood") };
		SwapMaterials house = New<SwapMaterials>("House");
		house.shader = Shader.Find("Toon");
		// The brick material gets a texture so the check below can confirm the swapped material
		// kept its texture and color while taking the new shader.
		brick.mainTexture = Resources.Load<Texture2D>("Wall");
		MeshRenderer wall = New<MeshRenderer>("Wall", house);
		wall.material = brick;
		// A single step runs Start on every component created above.
		Host.Step();
		Assert.Contains(cart.GetComponent<Renderer>().material.color, new[] { Color.red, Color.blue });
		Vector3 s = tent.transform.localScale;
		// With a starting scale of 2, these ranges allow a factor of 0.9 to 1.3 on y and 1.0 to
		// 1.1 on x, with z always equal to x.
		Assert.InRange(s.y, 1.8f, 2.6f);
		Assert.InRange(s.x, 2f, 2.2f);
		Assert.Equal(s.x, s.z);
		Assert.Single(clothes.choseOne, g => g.activeInHierarchy);
		// Hat is index 0 and red is index 0, so the worn color is expected to follow the index of
		// the accessory left active.
		Color worn = clothes.choseOne[0].activeInHierarchy ? Color.red : Color.blue;
		Assert.All(clothes.renderers, r => Assert.Equal(worn, r.material.color));
		Assert.Same(house.shader, wall.material.shader);
		Assert.Same(brick.mainTexture, wall.material.mainTexture);
		Assert.Equal(Color.green, wall.material.color);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void ChoosePeasantSexKeepsOneAndNamesThePeasant(int seed, bool male)
	{
		// Seeding Random makes the pick fixed: seed 1 keeps the male object and seed 0 keeps the
		// female one.
		Random.InitState(seed);
		ChoosePeasantSex peasant = New<ChoosePeasantSex>("Peasant");
		LookAtCameraSpriteType sprite = peasant.gameObject.AddComponent<LookAtCameraSpriteType>();
		peasant.male = New<ChangePeasantClothesOnStartUp>("Male", peasant).gameObject;
		FaceAndBeard beard = New<FaceAndBeard>("Beard", peasant.male.transform);
		peasant.female = New<MeshRenderer>("Female", peasant).gameObject;
		Host.Step();
		// The object not chosen is destroyed, and Unity's overloaded equality makes a destroyed
		// object compare equal to null.
		Assert.Equal(male, peasant.male != null);
		Assert.Equal(!male, peasant.female != null);
		Assert.True(beard == null);
		Assert.Equal(male ? LookAtCameraSpriteType.Type.male : LookAtCameraSpriteType.Type.female, sprite.type);
		Assert.NotEqual("Peasant", peasant.name);
		if (male)
			Assert.Null(peasant.male.GetComponent<ChangePeasantClothesOnStartUp>());
	}

	[Fact]
	public void ObjectsGoOrHideOnTime()
	{
		MeshRenderer plank = New<MeshRenderer>("Wreck");
		plank.material = Mat("Wood", Color.white);
		FadeOutAfterTime fade = New<FadeOutAfterTime>("Fade", plank);
		// With one second to live and one second to fade, alpha should be partway down at 1.5 s,
		// and the plank should be gone by 2.1 s, as should the smoke after its 2 s.
		fade.lifeTime = fade.fadeTime = 1;
		DestroyAfterTime smoke = New<DestroyAfterTime>("Smoke");
		smoke.destroyAfterSeconds = 2;
		DeactivateOnStart marker = New<DeactivateOnStart>("Marker");
		GameObject tree = Resources.Load<GameObject>("Tree");
		// The clone is expected to keep the position of the prefab asset.
		tree.transform.position = new Vector3(1, 2, 3);
		New<PrefabInstantiater>("Forest").prefabs = new[] { tree };
		Host.Step();
		Assert.False(marker.gameObject.activeInHierarchy);
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Tree(Clone)").transform.position);
		Host.RunSeconds(1.5f);
		Assert.InRange(plank.material.color.a, 0.5f, 0.8f);
		Host.RunSeconds(0.6f);
		Assert.True(plank == null && smoke == null);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void DestroyOnAwakeRemovesItsTargetButNeverItsOwnObject(bool self)
	{
		GameObject other = new GameObject("Other");
		DestroyOnAwake d = Hidden<DestroyOnAwake>("Holder");
		// The target is assigned before Show, so it is already in place when the component starts.
		d.objectToDestroy = self ? d.gameObject : other;
		Show(d);
		GameObject holder = d.gameObject;
		Host.Step();
		// The component always removes itself, but the holder object survives even when it is its
		// own target.
		Assert.True(holder != null && d == null);
		Assert.Equal(self, other != null);
	}

	[Fact]
	public void ObjectsMoveAndTurnByInputAndGiant()
	{
		BoxCollider ground = New<BoxCollider>("Ground");
		ground.size = new Vector3(100, 1, 100);
		// A box of height 1 centred at y 0.5 has its top at y 1, the height the runner is expected
		// to rest at.
		ground.transform.position = new Vector3(0, 0.5f, 0);
		// The giant faces +x, which the chicken's forward is checked against after two seconds.
		new GameObject("Giant").transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
		RetardChickenFollowGiant chicken = New<RetardChickenFollowGiant>("Chicken");
		chicken.speed = 5;
		RtardMovement runner = New<RtardMovement>("Runner");
		runner.knaanimation = runner.gameObject.AddComponent<Animation>();
		runner.mask = 1;
		runner.transform.position = new Vector3(0, 5, 0);
		Rotate turner = New<Rotate>("Turner");
		CharacterRandomRotate spinner = New<CharacterRandomRotate>("Spinner");
		// At a fixed 90 degrees per second, 30 degrees on each axis after 10 steps matches a step
		// of one thirtieth of a second.
		spinner.minDegreesPerSecond = spinner.maxDegreesPerSecond = 90;
		Camera cam = New<Camera>("Cam");
		New<MeshRenderer>("Button3D").transform.position = new Vector3(2, 1, 10);
		PlaceInViewport label = New<PlaceInViewport>("Label");
		label.camera = cam;
		label.element = "Button3D";
		// A near-zero bounds mesh leaves the label's offset equal to the projected point.
		label.mesh = new Mesh { bounds = new Bounds(Vector3.zero, Vector3.one * 0.01f) };
		Input.SetAxis("Horizontal", 0.01f);
		Input.SetAxis("Brag", 1);
		Host.Step(10);
		Near(new Vector3(14, 1, 0), runner.transform.position);
		Near(new Vector3(0, 0.1f, 0), turner.transform.eulerAngles);
		Near(new Vector3(0, 0, 10), turner.transform.position);
		Near(new Vector3(30, 30, 30), spinner.transform.eulerAngles);
		Vector3 p = cam.WorldToScreenPoint(new Vector3(2, 1, 10));
		// The label should sit at the button's screen position measured from the screen centre,
		// with z of 0.
		Near(new Vector3(p.x - Screen.width / 2, p.y - Screen.height / 2, 0), label.transform.localPosition);
		Host.RunSeconds(2);
		Near(Vector3.right, chicken.transform.forward);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void NextSceneLoadsAndGiantFlashesOnRage()
	{
		// Loading the first scene creates the loader, and two steps are allowed for it to switch
		// to the second scene.
		SceneManager.Register("SetupFirst", () => New<LoadNextScene>("Loader"));
		SceneManager.Register("SetupNext", () => { });
		SceneManager.LoadScene("SetupFirst");
		Host.Step(2);
		Assert.Equal("SetupNext", SceneManager.GetActiveScene().name);
		Health health = New<Health>("Giant");
		GiantMaterialFlasher flasher = New<GiantMaterialFlasher>("Body", health);
		flasher.mainRenderer = flasher.gameObject.AddComponent<MeshRenderer>();
		flasher.mainRenderer.materials = new[] { Mat("Skin", Color.white) };
		flasher.rageMats = new List<Material> { Mat("Rage", Color.yellow) };
		// The color is read fresh on each call, so it reflects whatever material the renderer
		// holds at that moment.
		System.Func<Color> shown = () => flasher.mainRenderer.materials[0].color;
		Host.Step();
		// The rage color appears at once, and the skin color is back within 0.9 s of StopPulse.
		flasher.RagePulse();
		Assert.Equal(Color.yellow, shown());
		flasher.StopPulse();
		Host.RunSeconds(0.9f);
		Assert.Equal(Color.white, shown());
		Assert.Empty(Host.errors);
	}
}
