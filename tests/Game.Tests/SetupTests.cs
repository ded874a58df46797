using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SetupTests : EngineTest
{
	static Material Mat(string name, Color color)
	{
		Material m = Resources.Load<Material>(name);
		m.color = color;
		return m;
	}

	static T Child<T>(string name, Transform parent) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		return go.AddComponent<T>();
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + " got " + actual);
	}

	[Fact]
	public void ObjectsPickTheirLooksOnStart()
	{
		Material red = Mat("Red", Color.red), blue = Mat("Blue", Color.blue);
		RandomMaterial cart = Hidden<RandomMaterial>("Cart");
		cart.gameObject.AddComponent<MeshRenderer>();
		cart.materials = new[] { red, blue };
		RandomSizeOnStart tent = Hidden<RandomSizeOnStart>("Tent");
		tent.transform.localScale = new Vector3(2, 2, 2);
		ChangePeasantClothesOnStartUp clothes = Hidden<ChangePeasantClothesOnStartUp>("Clothes");
		clothes.renderers = new Renderer[] { Child<MeshRenderer>("Body", clothes.transform), Child<MeshRenderer>("Legs", clothes.transform) };
		clothes.materials = new[] { red, blue };
		clothes.choseOne = new[] { new GameObject("Hat"), new GameObject("Hood") };
		SwapMaterials swap = Hidden<SwapMaterials>("House");
		swap.shader = Shader.Find("Toon");
		Texture wall = Resources.Load<Texture2D>("Wall");
		Child<MeshRenderer>("Wall", swap.transform).material = Mat("Brick", Color.green);
		swap.GetComponentInChildren<MeshRenderer>().material.mainTexture = wall;
		Show(cart, tent, clothes, swap);
		Host.Step();
		Assert.Contains(cart.GetComponent<Renderer>().material.color, new[] { Color.red, Color.blue });
		Vector3 s = tent.transform.localScale;
		Assert.InRange(s.y, 1.8f, 2.6f);
		Assert.InRange(s.x, 2f, 2.2f);
		Assert.Equal(s.x, s.z);
		int worn = clothes.choseOne[0].activeSelf ? 0 : 1;
		Assert.Single(clothes.choseOne.Where(g => g.activeSelf));
		Assert.All(clothes.renderers, r => Assert.Equal(clothes.materials[worn].color, r.material.color));
		Material swapped = swap.GetComponentInChildren<MeshRenderer>().material;
		Assert.Same(swap.shader, swapped.shader);
		Assert.Same(wall, swapped.mainTexture);
		Assert.Equal(Color.green, swapped.color);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void ChoosePeasantSexKeepsOneAndNamesThePeasant(int seed, bool male)
	{
		Random.InitState(seed);
		ChoosePeasantSex peasant = Hidden<ChoosePeasantSex>("Peasant");
		LookAtCameraSpriteType sprite = peasant.gameObject.AddComponent<LookAtCameraSpriteType>();
		peasant.male = Child<ChangePeasantClothesOnStartUp>("Male", peasant.transform).gameObject;
		GameObject beard = Child<FaceAndBeard>("Beard", peasant.male.transform).gameObject;
		peasant.female = new GameObject("Female");
		peasant.female.transform.SetParent(peasant.transform, false);
		Show(peasant);
		Host.Step();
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
		GameObject wreck = new GameObject("Wreck");
		MeshRenderer plank = Child<MeshRenderer>("Plank", wreck.transform);
		plank.material = Mat("Wood", Color.white);
		FadeOutAfterTime fade = Child<FadeOutAfterTime>("Fade", wreck.transform);
		fade.lifeTime = fade.fadeTime = 1;
		DestroyAfterTime smoke = Hidden<DestroyAfterTime>("Smoke");
		smoke.destroyAfterSeconds = 2;
		DeactivateOnStart marker = new GameObject("Marker").AddComponent<DeactivateOnStart>();
		GameObject tree = Resources.Load<GameObject>("Tree");
		tree.transform.position = new Vector3(1, 2, 3);
		PrefabInstantiater forest = new GameObject("Forest").AddComponent<PrefabInstantiater>();
		forest.prefabs = new[] { tree };
		Show(smoke);
		Host.Step();
		Assert.False(marker.gameObject.activeSelf);
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Tree(Clone)").transform.position);
		Host.RunSeconds(1.5f);
		Assert.InRange(plank.material.color.a, 0.5f, 0.8f);
		Host.RunSeconds(0.6f);
		Assert.True(wreck == null && smoke == null);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void DestroyOnAwakeRemovesItsTargetButNeverItsOwnObject(bool self)
	{
		GameObject other = new GameObject("Other");
		DestroyOnAwake d = Hidden<DestroyOnAwake>("Holder");
		d.objectToDestroy = self ? d.gameObject : other;
		Show(d);
		GameObject holder = d.gameObject;
		Host.Step();
		Assert.True(holder != null && d == null);
		Assert.Equal(self, other != null);
	}

	[Fact]
	public void ObjectsMoveAndTurnByInputAndGiant()
	{
		GameObject ground = new GameObject("Ground");
		ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		ground.transform.position = new Vector3(0, -0.5f, 0);
		GameObject giant = new GameObject("Giant");
		giant.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
		RetardChickenFollowGiant chicken = new GameObject("Chicken").AddComponent<RetardChickenFollowGiant>();
		chicken.speed = 5;
		chicken.mask = 1;
		RtardMovement runner = new GameObject("Runner").AddComponent<RtardMovement>();
		runner.knaanimation = runner.gameObject.AddComponent<Animation>();
		runner.mask = 1;
		runner.transform.position = new Vector3(0, 5, 0);
		Rotate turner = new GameObject("Turner").AddComponent<Rotate>();
		CharacterRandomRotate spinner = Hidden<CharacterRandomRotate>("Spinner");
		spinner.minDegreesPerSecond = spinner.maxDegreesPerSecond = 90;
		Camera cam = new GameObject("Cam").AddComponent<Camera>();
		GameObject button = new GameObject("Button3D");
		button.transform.position = new Vector3(2, 1, 10);
		PlaceInViewport label = Hidden<PlaceInViewport>("Label");
		label.camera = cam;
		label.element = "Button3D";
		label.mesh = new Mesh { bounds = new Bounds(Vector3.zero, Vector3.one * 0.01f) };
		Show(spinner, label);
		Input.SetAxis("Horizontal", 0.01f);
		Input.SetAxis("Brag", 1);
		Host.Step(10);
		Near(new Vector3(14, 0, 0), runner.transform.position);
		Near(new Vector3(0, 0.1f, 0), turner.transform.eulerAngles);
		Near(new Vector3(0, 0, 10), turner.transform.position);
		Near(new Vector3(30, 30, 30), spinner.transform.eulerAngles);
		Vector3 p = cam.WorldToScreenPoint(button.transform.position);
		Near(new Vector3(p.x - Screen.width / 2, p.y - Screen.height / 2, 0), label.transform.localPosition);
		Host.RunSeconds(2);
		Near(Vector3.right, chicken.transform.forward);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void LoadNextSceneAndGiantFlashes()
	{
		SceneManager.Register("SetupFirst", () => new GameObject("Loader").AddComponent<LoadNextScene>());
		SceneManager.Register("SetupNext", () => { });
		SceneManager.LoadScene("SetupFirst");
		Host.Step(2);
		Assert.Equal("SetupNext", SceneManager.GetActiveScene().name);
		Material skin = Mat("Skin", Color.white), hurt = Mat("Hurt", Color.red), rage = Mat("Rage", Color.yellow);
		GameObject giant = Hidden("Giant");
		Health health = giant.AddComponent<Health>();
		GiantMaterialFlasher flasher = Child<GiantMaterialFlasher>("Body", giant.transform);
		flasher.mainRenderer = flasher.gameObject.AddComponent<MeshRenderer>();
		flasher.mainRenderer.materials = new[] { skin };
		flasher.damageMats = new System.Collections.Generic.List<Material> { hurt };
		flasher.rageMats = new System.Collections.Generic.List<Material> { rage };
		Show(health);
		Host.Step();
		health.GetHit(5, UnitDescriptor.UnitType.None, false);
		Host.Step(3);
		Assert.Equal(Color.red, flasher.mainRenderer.materials[0].color);
		Host.RunSeconds(0.5f);
		Assert.Equal(Color.white, flasher.mainRenderer.materials[0].color);
		flasher.RagePulse();
		Host.Step();
		Assert.Equal(Color.yellow, flasher.mainRenderer.materials[0].color);
		flasher.StopPulse();
		Host.RunSeconds(0.9f);
		Assert.Equal(Color.white, flasher.mainRenderer.materials[0].color);
		Assert.Empty(Host.errors);
	}
}
