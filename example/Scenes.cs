using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// The three scenes as the engine would load them. Each scene is a table of the objects that the
/// scripts find by name or tag or fetch with GetComponent (name, tag, layer, parent, components);
/// every other inspector reference then gets a blank placeholder named after its field.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene("FirstScene", () => Build(FirstScene));
		EngineHost.RegisterScene("LoadingScene", () => Build(LoadingScene));
		EngineHost.RegisterScene("RunScene", () => Build(RunScene));
	}

	static void FirstScene()
	{
		Row("GameControl", null, null, null, typeof(GameControl));
		Row("FirstSceneHandler", null, null, null, typeof(FirstSceneHandler), typeof(Animation));
		Row("TCam", "MainCamera", null, null, typeof(Camera), typeof(AudioListener), typeof(OrthoCam));
		Get<OrthoCam>("TCam").FirstScene = true;
	}

	static void LoadingScene()
	{
		Row("OrthoCam", "MainCamera", null, null, typeof(Camera), typeof(AudioListener), typeof(OrthoCam));
		Get<OrthoCam>("OrthoCam").LoadingScene = true;
	}

	static void RunScene()
	{
		// The touch camera: the HUD and the menus raycast through it; OrthoCam picks the menu layout.
		Row("TCam", null, null, null, typeof(Camera), typeof(Animation), typeof(OrthoCam));
		// The HUD that every runner or vehicle uses: its buttons, energy bar and balance bar.
		Hud("LeftBL", "TCam", typeof(BoxCollider));
		Hud("RightBL", "TCam", typeof(BoxCollider));
		Hud("LeftButton", "TCam", typeof(BoxCollider));
		Hud("RightButton", "TCam", typeof(BoxCollider));
		Hud("DriftButton", "TCam", typeof(BoxCollider));
		Hud("EnergyBarFill", "TCam");
		// The balance bar, below the buttons: a handle that drifts between two bounds.
		Hud("BalanceBar", "TCam", typeof(Animator)).transform.position = new Vector3(0, -6, -3);
		Hud("BalanceCenter", "BalanceBar");
		Hud("BalanceHandle", "BalanceBar", typeof(Rigidbody), typeof(BoxCollider), typeof(BalanceBar));
		Hud("LeftBound", "BalanceBar", typeof(BoxCollider)).transform.localPosition = new Vector3(-1, 0, 0);
		Hud("RightBound", "BalanceBar", typeof(BoxCollider)).transform.localPosition = new Vector3(1, 0, 0);
		Get<Rigidbody>("BalanceHandle").useGravity = false;
		foreach (string part in new[] { "BalanceHandle", "LeftBound", "RightBound" })
		{
			Get<BoxCollider>(part).size = new Vector3(0.1f, 0.1f, 0.1f);
			Get<BoxCollider>(part).isTrigger = true;
		}
		// Built, the bar takes the small scale of a HUD under the camera, so that its handle's drift of
		// 1 local unit a second is slower than a tap's push of 0.1 world units a second.
		Find("BalanceBar").transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
		Row("MainMenu", null, null, null, typeof(MainMenu), typeof(Animator));
		Row("MainMenuWide", null, null, null, typeof(MainMenu), typeof(Animator)).Inactive();
		Row("PauseMenu", null, null, null, typeof(PauseMenu), typeof(Animator));
		Row("GameManager", null, null, null, typeof(GameHandler));
		Get<GameHandler>("GameManager").RunBalanceBar = Get<Animator>("BalanceBar");
		Row("MenuCamera", "MainCamera", null, null, typeof(Camera), typeof(Animation), typeof(AudioListener), typeof(RadialBlurScript));
		Row("RunCamera", "MainCamera", null, null, typeof(Camera), typeof(Animation), typeof(ProjectileFollow1)).Inactive();
		Row("DemoCam", null, null, null, typeof(Camera), typeof(Animation)).Inactive();
		Row("CarCameraRig", null, null, null, typeof(AutoCam));
		Row("DriveCamera", "MainCamera", null, "CarCameraRig", typeof(Camera), typeof(Animation)).Inactive();
		// The quality settings applied at start: the menu camera draws into a screen-sized texture, the
		// car camera keeps a rain trail and a flare layer, and a lens flare in the world.
		Find("MenuCamera").AddComponent<CamTargetTexture>().MainCam = true;
		Get<Camera>("MenuCamera").targetTexture = new RenderTexture(Screen.width, Screen.height, 24);
		Find("DriveCamera").AddComponent<FlareLayer>();
		Find("DriveCamera").AddComponent<CamTargetTexture>().CarCam = true;
		Row("OBVFlare", null, null, null, typeof(LensFlare), typeof(OBVFlare));
		foreach (string runner in new[] { "YoshikoDefault", "YoshikoHat", "YoshikoSchool", "YoshikoHeadphone", "Ruki", "Ruki1" })
		{
			Row(runner, "Player", null, null, typeof(Rigidbody), typeof(CapsuleCollider), typeof(BoxCollider), typeof(Animator),
				typeof(MyCharacterController), typeof(PlayerCollisions)).Inactive();
			Get<BoxCollider>(runner).isTrigger = true;
			Get<CapsuleCollider>(runner).center = new Vector3(0, 1, 0);
			Get<MyCharacterController>(runner).Riku = runner.StartsWith("Ruki");
			Get<MyCharacterController>(runner).GroundLayer = LayerMask.GetMask("Ground");
			// The runner's parts: the sword that robots and bombs know by name, in front at hand height,
			// and the score box (TagScore), a tall thin trigger that counts each obstacle left behind.
			Row("Sword", null, null, runner, typeof(BoxCollider)).transform.localPosition = new Vector3(0, 1, 0.6f);
			PlayerCollisions score = Row("ScoreBox", null, null, runner, typeof(BoxCollider), typeof(PlayerCollisions)).GetComponent<PlayerCollisions>();
			foreach (BoxCollider part in Find(runner).GetComponentsInChildren<BoxCollider>(true)) part.isTrigger = true;
			score.GetComponent<BoxCollider>().size = new Vector3(0.2f, 10, 1);
			score.ScoreOBJ = true;
			Get<MyCharacterController>(runner).TagScore = score;
		}
		foreach (string car in new[] { "Car1", "Car2", "Car3", "Car4", "Motor", "MotorPaid" })
		{
			Row(car, null, null, null, typeof(Rigidbody), typeof(BoxCollider), typeof(CarController), typeof(CarUserControl)).Inactive();
			Row(car + "Body", "Player", null, car, typeof(BoxCollider), typeof(CollisionManager));
			Get<BoxCollider>(car + "Body").isTrigger = true;
			Get<CollisionManager>(car + "Body").CarRB = Get<Rigidbody>(car);
			Get<CarUserControl>(car).Motor = car.StartsWith("Motor");
			Get<CarUserControl>(car).MCamShake = Get<Animation>("DriveCamera");
			Get<CarController>(car).GroundLayer = LayerMask.GetMask("Ground");
			Get<BoxCollider>(car).center = new Vector3(0, 0.5f, 0);
			Get<Rigidbody>(car).mass = 1000;
			Get<Rigidbody>(car).drag = 0.1f;
		}
		// The ground the runs start on (the runners' ground ray and ground triggers look for its layer).
		Row("Ground", null, "Ground", null, typeof(BoxCollider));
		Find("Ground").transform.position = new Vector3(0, -0.5f, 0);
		Get<BoxCollider>("Ground").size = new Vector3(100000, 1, 100000);
		Row("SwipeTutorial", null, null, null, typeof(Animator));
		Row("AudioReverbHolder", null, null, null, typeof(AudioReverbFilter), typeof(AudioReverbHolder));
		Row("DroneHolder", null, null, null, typeof(DronFollow));
		Row("Bullet", null, null, null, typeof(SphereCollider), typeof(ParticleSystem));
		Get<SphereCollider>("Bullet").isTrigger = true;
		Get<DronFollow>("DroneHolder").CCModel = Find("YoshikoDefault").transform;
		Row("AndroidOne", "AndroidOne", null, null, typeof(CapsuleCollider), typeof(Animator), typeof(AndroidOne));
		Row("AndroidTwo", "AndroidTwo", null, null, typeof(CapsuleCollider), typeof(Animator), typeof(AndroidOne));
		Find("AndroidOne").transform.position = new Vector3(100, 0, 0);
		Find("AndroidTwo").transform.position = new Vector3(110, 0, 0);
		foreach (string fx in new[] { "CarCollisionFx", "CarNitroFx", "HoverSound", "CarCrashFx" })
			Row(fx, null, null, null, typeof(AudioSource));

		Get<GameHandler>("GameManager").TCamAnim = Get<Animation>("TCam");
		foreach (string menu in new[] { "MainMenu", "MainMenuWide" })
		{
			Set(menu, "TCamAnim", Get<Animation>("TCam"));
			Set(menu, "MCamHolder", Get<Animation>("MenuCamera"));
			Part(menu, "ItsukiCar", typeof(Animator));
			Part(menu, "MisakiMotor", typeof(Animator));
			// Each price tag carries the collider its price button is tapped on.
			foreach (string price in new[] { "YoshikoPriceGift", "YoshikoPrice1", "YoshikoPrice2", "MisakiPrice1", "MisakiPrice2", "ItsukiPrice1", "ItsukiPrice2" })
				Part(menu, price, typeof(BoxCollider));
			// So does each vehicle's price tag; the tags and the locks start switched off, as the menu only ever switches them on.
			MainMenu mm = Get<MainMenu>(menu);
			Part(menu, "Motor1Price", typeof(BoxCollider));
			Part(menu, "NissanPrice", typeof(BoxCollider));
			mm.Motor1Button = mm.Motor1Price.GetComponent<BoxCollider>();
			mm.NissanButButton = mm.NissanPrice.GetComponent<BoxCollider>();
			Part(menu, "MotorLock");
			Part(menu, "CarLock");
			foreach (GameObject off in new[] { mm.Motor1Price, mm.NissanPrice, mm.MotorLock, mm.CarLock }) off.Inactive();
			// An achievement's claim button starts switched off; AchievmentsCheck switches it on once unlocked.
			foreach (string ach in new[] { "ThePlayer", "ICanDoIt", "FastFail", "Watcher", "RobotCrasher", "GoodMechanic", "TheRider", "TeamWork", "PowerUp", "Teamwork2" })
			{
				Part(menu, ach + "Button", typeof(BoxCollider));
				((BoxCollider)typeof(MainMenu).GetField(ach + "Button").GetValue(Get<MainMenu>(menu))).enabled = false;
			}
			// The screens that show one of several: the first is shown when the scene loads.
			OneOf(menu, null, "Run", "Ride", "Drive");
			OneOf(menu, null, "YoshikoHolder", "MisakiHolder", "ItsukiHolder");
			OneOf(menu, "YoshikoHolder", "YoshikoDefault", "YoshikoSchool", "YoshikoHeadPhone", "YoshikoHat");
			OneOf(menu, "MisakiHolder", "Riku", "Riku1");
			OneOf(menu, "ItsukiHolder", "ItsukiBlue", "ItsukiRed", "ItsukiWhite");
			OneOf(menu, null, "MisakiPants", "MisakiSkirt");
			OneOf(menu, null, "Mitsubishi", "Nissan", "AudiR8", "Lamborghini");
			OneOf(menu, null, "Motor1", "Motor2");
			OneOf(menu, null, "RalnerixSC1", "RalnerixSC2", "RalnerixSC3", "RalnerixSC4", "RalnerixSC5", "RalnerixSC6");
		}

		OrthoCam tcam = Get<OrthoCam>("TCam");
		tcam.TCam = true;
		tcam.Menu = Find("MainMenu");
		tcam.MenuWide = Find("MainMenuWide");
		PauseMenu pm = Get<PauseMenu>("PauseMenu");
		pm.MM = Get<MainMenu>("MainMenu");
		pm.MMWide = Get<MainMenu>("MainMenuWide");
		// The finish panel's counters: each SortingLayers shows what its name says.
		pm.FinalMeters = Counter("FinalMeters", pm).Do(s => s.DoMeters = true);
		pm.FinalMetersDis = Counter("FinalMetersDis", pm).Do(s => s.DoDistance = true);
		pm.FinalMetersDis1 = Counter("FinalMetersDis1", pm).Do(s => s.DoHighScore = true);
		pm.FinalCoins = Counter("FinalCoins", pm).Do(s => s.DoCoinCount = true);
		pm.FinalXp = Counter("FinalXp", pm).Do(s => s.DoXp = true);
		pm.FinalGems = Counter("FinalGems", pm).Do(s => s.DoGemCount = true);
		// The double-up button is a sprite with its own collider.
		pm.DoubleUpSp = Placeholder("DoubleUpSp", pm.gameObject, typeof(SpriteRenderer), typeof(BoxCollider)).GetComponent<SpriteRenderer>();
		// The not-enough-gems message starts switched off; a continue without the gems shows it.
		pm.FailNotEnoughGems = Placeholder("FailNotEnoughGems", pm.gameObject);
		pm.FailNotEnoughGems.Inactive();
	}

	// ---- the table machinery ----

	static readonly List<GameObject> table = new List<GameObject>();
	static readonly List<GameObject> built = new List<GameObject>();
	static readonly Dictionary<GameObject, bool> startActive = new Dictionary<GameObject, bool>();
	static int slot;

	/// <summary>Builds one scene: its table, then the placeholders, then wakes it as a loaded scene.</summary>
	static void Build(Action scene)
	{
		table.Clear(); built.Clear(); startActive.Clear(); slot = 0;
		scene();
		for (int i = 0; i < built.Count; i++)
			foreach (MonoBehaviour mb in built[i].GetComponents<MonoBehaviour>())
				FillFields(mb);
		foreach (GameObject go in built)
			if (startActive[go]) go.SetActive(true);
	}

	/// <summary>A table row: object name, tag, layer, parent, components. Returns the object.</summary>
	static GameObject Row(string name, string tag, string layer, string parent, params Type[] components)
	{
		GameObject go = New(name, parent == null ? null : Find(parent), components);
		if (tag != null) go.tag = tag;
		if (layer != null) go.layer = LayerMask.NameToLayer(layer);
		if (go.GetComponent<Camera>() != null) go.transform.position = new Vector3(0, 0, -10);
		table.Add(go);
		return go;
	}

	/// <summary>
	/// Objects are made inactive and woken only when the scene is complete, so that Awake finds its
	/// inspector fields set, as when the engine loads a scene.
	/// </summary>
	static GameObject New(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null) go.transform.parent = parent.transform;
		foreach (Type t in components) go.AddComponent(t);
		built.Add(go);
		startActive[go] = true;
		return go;
	}

	static GameObject Find(string name) { return table.First(g => g.name == name); }
	static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

	/// <summary>Setting a table object inactive here means it starts inactive in the scene.</summary>
	static void Inactive(this GameObject go) { startActive[go] = false; }

	/// <summary>Sets the field of that name on the scripts of a table object.</summary>
	static void Set(string obj, string field, object value)
	{
		foreach (MonoBehaviour mb in Find(obj).GetComponents<MonoBehaviour>())
		{
			FieldInfo f = mb.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null) f.SetValue(mb, value is GameObject go && f.FieldType != typeof(GameObject) ? go.GetComponent(f.FieldType) : value);
		}
	}

	/// <summary>A placeholder for that field of a table object's scripts, with the components it needs.</summary>
	static void Part(string obj, string field, params Type[] components)
	{
		Set(obj, field, Placeholder(field, Find(obj), components));
	}

	/// <summary>Placeholders for those fields of a menu, under the holder field's object; only the first starts active.</summary>
	static void OneOf(string menu, string holder, params string[] fields)
	{
		MainMenu mm = Get<MainMenu>(menu);
		GameObject parent = holder == null ? mm.gameObject : (GameObject)typeof(MainMenu).GetField(holder).GetValue(mm);
		foreach (string field in fields)
		{
			Type t = typeof(MainMenu).GetField(field).FieldType;
			GameObject go = Placeholder(field, parent, t == typeof(GameObject) ? new Type[0] : new[] { t });
			Set(menu, field, go);
			if (field != fields[0]) go.Inactive();
		}
	}

	static T Do<T>(this T c, Action<T> set) { set(c); return c; }

	static SortingLayers Counter(string name, Component owner)
	{
		return Placeholder(name, owner.gameObject, typeof(TextMesh), typeof(MeshRenderer), typeof(SortingLayers)).GetComponent<SortingLayers>();
	}

	/// <summary>A table object under the HUD (a child of parent); a collider is a button on the grid.</summary>
	static GameObject Hud(string name, string parent, params Type[] components)
	{
		GameObject go = Placeholder(name, Find(parent), components);
		table.Add(go);
		return go;
	}

	/// <summary>A blank object named after a field, a child of the field's owner.</summary>
	static GameObject Placeholder(string name, GameObject owner, params Type[] components)
	{
		GameObject go = New(name, owner, components);
		go.transform.position = owner.transform.position;
		Collider col = go.GetComponent<Collider>();
		if (col != null && !go.GetComponent<Rigidbody>())
		{
			// Colliders are buttons: each gets its own spot on a grid in front of the cameras
			// (which all sit at (0, 0, -10) looking along +z), small enough that a tap at its
			// centre hits it alone. The spots a swipe starts or ends on are left free.
			Vector2 p;
			do { p = new Vector2(-9f + (slot % 46) * 0.4f, 5f - (slot / 46) * 0.4f); slot++; }
			while (Mathf.Abs(p.x) < 0.3f && Mathf.Abs(p.y) < 0.3f || Mathf.Abs(Mathf.Abs(p.x) - 3f) < 0.3f && Mathf.Abs(p.y) < 0.3f
				|| Mathf.Abs(p.x) < 0.3f && Mathf.Abs(Mathf.Abs(p.y) - 3f) < 0.3f);
			go.transform.position = new Vector3(p.x, p.y, -5f);
			if (col is BoxCollider box) box.size = new Vector3(0.1f, 0.1f, 0.1f);
			if (col is SphereCollider sphere) sphere.radius = 0.05f;
			col.isTrigger = name.Contains("Trigger");
		}
		if (go.GetComponent<Camera>() != null) go.transform.position = new Vector3(0, 0, -10);
		return go;
	}

	/// <summary>
	/// Every public or [SerializeField] field ([HideInInspector] ones excepted) of a project script
	/// that refers to an engine object and is still unset gets one.
	/// </summary>
	static void FillFields(MonoBehaviour mb)
	{
		for (Type t = mb.GetType(); t != null && t.Assembly == typeof(GameHandler).Assembly; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(HideInInspector)) || f.IsDefined(typeof(NonSerializedAttribute))) continue;
				Type ft = f.FieldType;
				if (ft.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(ft.GetElementType()))
				{
					if (f.GetValue(mb) == null) f.SetValue(mb, Array.CreateInstance(ft.GetElementType(), 0));
				}
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
				{
					if (f.GetValue(mb) == null) f.SetValue(mb, Activator.CreateInstance(ft));
				}
				else if (typeof(UnityEngine.Object).IsAssignableFrom(ft) && (f.GetValue(mb) as UnityEngine.Object) == null)
					f.SetValue(mb, Blank(f.Name, ft, mb));
			}
	}

	static UnityEngine.Object Blank(string name, Type type, MonoBehaviour owner)
	{
		GameObject named = table.FirstOrDefault(g => g.name == name);
		if (type == typeof(GameObject)) return named ?? Placeholder(name, owner.gameObject);
		if (type == typeof(Transform)) return (named ?? Placeholder(name, owner.gameObject)).transform;
		if (typeof(Component).IsAssignableFrom(type))
		{
			// A table object of the field's name; for the project's own scripts, the one on this
			// object or the scene's instance; for the cameras that scripts raycast through, TCam.
			if (named != null && named.GetComponent(type) != null) return named.GetComponent(type);
			if (type.Assembly == typeof(GameHandler).Assembly)
			{
				Component found = owner.GetComponent(type) ?? built.Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
				if (found != null) return found;
			}
			if (type == typeof(Camera) && (name == "Cam" || name == "TCam") && table.Any(g => g.name == "TCam"))
				return Get<Camera>("TCam");
			Type concrete = type == typeof(Collider) ? typeof(BoxCollider) : type == typeof(Renderer) ? typeof(MeshRenderer) : type;
			if (concrete.IsAbstract) return null;
			List<Type> add = new List<Type> { concrete };
			if (concrete == typeof(TextMesh)) add.Add(typeof(MeshRenderer));
			return Placeholder(name, owner.gameObject, add.ToArray()).GetComponent(type);
		}
		// Assets: a new blank instance named after the field.
		UnityEngine.Object asset;
		if (typeof(ScriptableObject).IsAssignableFrom(type)) asset = ScriptableObject.CreateInstance(type);
		else
		{
			ConstructorInfo ctor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.OrderBy(c => c.GetParameters().Length).First();
			asset = (UnityEngine.Object)ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray());
		}
		asset.name = name;
		return asset;
	}
}
