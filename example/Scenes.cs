// The host's part of the build's scenes: for each build index, the objects that the scripts look up,
// by the names they use, with their inspector values. The art is blank (named placeholders).
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Level takes no argument, so the eleven level scenes at indexes 2 to 12 get identical
	/// objects, names and positions.
	/// </summary>
	public static void Register()
	{
		Player.Register(0, Loader);
		Player.Register(1, Menu);
		for (int level = 2; level <= 12; level++)
			Player.Register(level, Level);
	}

	/// <summary>
	/// Parent is set before localPosition, so x, y, z are local to the parent when one is given and
	/// world coordinates otherwise. The tag is set only when given, and SetActive comes last, after
	/// the object is placed.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		if (tag != null) o.tag = tag;
		o.SetActive(active);
		return o;
	}

	/// <summary>An object that the physics would touch: it has a collider.</summary>
	static GameObject Body(string name, GameObject parent, string tag = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject o = Obj(name, parent, active, tag, x, y, z);
		o.AddComponent<Collider>();
		return o;
	}

	/// <summary>
	/// The new() constraint builds a bare asset of the given type and only names it, so each
	/// texture, clip or material here holds no data and differs from the others only by name.
	/// </summary>
	static T Blank<T>(string name) where T : UnityEngine.Object, new()
	{
		return new T { name = name };
	}

	/// <summary>
	/// Each custom style is named after the skin with its index: Skin("intro", 4) gives intro[0] to
	/// intro[3]. The count must cover every index a script reads from customStyles, since a larger
	/// index is outside the array.
	/// </summary>
	static GUISkin Skin(string name, int styles)
	{
		return new GUISkin { name = name, customStyles = Enumerable.Range(0, styles).Select(i => new GUIStyle { name = name + "[" + i + "]" }).ToArray() };
	}

	/// <summary>
	/// xz holds x, z pairs, one point per pair, all at y 0, numbered from 1. Points("p", s, 4, 0,
	/// 4, -4) gives "p 1" at (4, 0, 0) and "p 2" at (4, 0, -4) under s. An odd trailing value is
	/// dropped by the integer division.
	/// </summary>
	static Transform[] Points(string name, GameObject parent, params float[] xz)
	{
		return Enumerable.Range(0, xz.Length / 2).Select(i => Obj(name + " " + (i + 1), parent, true, null, xz[2 * i], 0, xz[2 * i + 1]).transform).ToArray();
	}

	/// <summary>Analytics and the ad caller; only scene 0 has the launch ad and the banner.</summary>
	static void Common(bool launch)
	{
		Obj("GAv3").AddComponent<GoogleAnalyticsV3>();
		AdCallerScript ads = Obj("Ads").AddComponent<AdCallerScript>();
		// Both flags follow launch, so only Loader's call enables the launch ad and the banner,
		// while every scene sets the bottom position.
		ads.launchAd = launch;
		ads.displayBanner = launch;
		ads.intendedAdPosition = AdPosition.Bottom;
	}

	/// <summary>Scene 0: analytics, the ad networks and the ad settings.</summary>
	static void Loader()
	{
		// InitializeSDK starts Heyzap and stores the AdMob ids before AdCallerScript uses them.
		InitializeSDK sdk = Obj("SDK").AddComponent<InitializeSDK>();
		sdk.HeyzapID = "heyzap-publisher-id";
		sdk.AdmobInter = "admob-interstitial-unit";
		sdk.AdmobBanner = "admob-banner-unit";
		sdk.UnityID = "unity-ads-game-id";
		DB db = Obj("DB").AddComponent<DB>();
		db.DefaultLoad = 1;
		db.DefaultPause = 1;
		db.DefaultGameOver = 3;
		db.DefaultLevelClear = 2;
		db.DefaultReward = 7;
		dataFetchScript fetch = Obj("AdSettings").AddComponent<dataFetchScript>();
		fetch.Account = "examplegames";
		fetch.gameAbbrev = "AS";
		Common(true);
	}

	/// <summary>Scene 1: the main menu.</summary>
	static void Menu()
	{
		Common(false);
		// The menu script shares the camera object with an AudioSource and the AudioListener; the
		// music gets its own object with a separate AudioSource.
		GameObject cam = Obj("Main Camera");
		menu m = cam.AddComponent<menu>();
		m.menu_skin = Skin("menu", 34);
		m.main_bg = Blank<Texture>("main_bg");
		m.level_bg = Blank<Texture>("level_bg");
		m.bg_pics = Blank<Texture>("bg_pics");
		m.loading_tex = Blank<Texture>("loading_tex");
		m.click = Blank<AudioClip>("click");
		cam.AddComponent<AudioSource>();
		cam.AddComponent<AudioListener>();
		Obj("Music").AddComponent<AudioSource>();
		Obj("Social").AddComponent<social_control>();
	}

	/// <summary>Scenes 2 to 12: a level, with its intro, cutscene, ambulance, sites and traffic.</summary>
	static void Level()
	{
		Common(false);

		// main_game and text start active, mission_scene and reporter_scene start inactive, and
		// the intro gets a reference to all four.
		GameObject main_game = Obj("main_game");
		GameObject mission = Obj("mission_scene", null, false);
		GameObject reporter = Obj("reporter_scene", null, false);
		GameObject text = Obj("text");
		control_scene intro = Obj("Intro").AddComponent<control_scene>();
		intro.main_game = main_game;
		intro.mission_scene = mission;
		intro.reporter_scene = reporter;
		intro.text = text;
		intro.skin = Skin("intro", 4);

		// The ambulance.
		GameObject bus = Body("Bus", main_game);
		bus.AddComponent<Rigidbody>();
		bus.AddComponent<AudioSource>();
		Obj("moving_vehicle", bus);
		GameObject spray = Obj("water spray", bus);
		spray.AddComponent<ParticleEmitter>();
		spray.AddComponent<AudioSource>();
		// The index places each wheel relative to Bus: even i (FL, RL) at x -1, odd i at x 1, the
		// first two at z 1.5 and the last two at z -1.5. So FL sits at (-1, 0, 1.5) and RR at (1,
		// 0, -1.5). The name order must match the FL, FR, RL, RR assignments below.
		WheelCollider[] wheels = new[] { "FL", "FR", "RL", "RR" }.Select((n, i) => Obj(n, bus, true, null, i % 2 == 0 ? -1 : 1, 0, i < 2 ? 1.5f : -1.5f).AddComponent<WheelCollider>()).ToArray();
		// The meshes all sit at the Bus origin, so only their order ties each mesh to its wheel.
		Transform[] meshes = new[] { "FL_mesh", "FR_mesh", "RL_mesh", "RR_mesh" }.Select(n => Obj(n, bus).transform).ToArray();

		timer t = bus.AddComponent<timer>();
		CanControlScript drive = bus.AddComponent<CanControlScript>();
		drive.skin = Skin("drive", 1);
		drive.steeringWheelTexture = Blank<Texture2D>("steeringWheel");
		drive.gamePlayHelpTex = Blank<Texture2D>("gamePlayHelp");
		drive.waterFall = spray;
		drive.FL = wheels[0]; drive.FR = wheels[1]; drive.RL = wheels[2]; drive.RR = wheels[3];
		drive.FL_Transform = meshes[0]; drive.FR_Transform = meshes[1]; drive.RL_Transform = meshes[2]; drive.RR_Transform = meshes[3];
		drive.ReverseTopSpeed = -20;

		// Sites: the patient, the hospital, the second patient (levels 9 to 12) and home (levels 5 to 8).
		GameObject patientSite = Body("patient site", main_game, "pateint", 0, 0, 30);
		GameObject hospital = Body("hospital", main_game, "hospital", 30, 0, 30);
		GameObject patient2 = Body("patient_2_ground", main_game, "pateint", -30, 0, 30, false);
		GameObject home = Body("home", main_game, "hospital", 0, 0, -30);

		t.time_scene = 180;
		t.pick_it = Obj("pick_it", main_game, false);
		t.patient_2_ground = patient2;
		t.Alarm = Obj("Alarm", main_game);
		t.Alarm_mesh = Obj("Alarm_mesh", main_game);
		t.siren_sound = Obj("siren_sound", main_game, false);
		t.siren_sound.AddComponent<AudioSource>();
		t.On_Alarm = Obj("On_Alarm", main_game);
		t.Off_Alarm = Obj("Off_Alarm", main_game);
		t.crash_sound = Blank<AudioClip>("crash_sound");
		t.main_bg = Blank<Texture>("main_bg");
		t.skin_gameplay = Skin("gameplay", 12);
		t.Timertxt = Obj("Timertxt", main_game).AddComponent<Text>();
		t.please_wait_txt = Obj("please_wait_txt", main_game).AddComponent<Text>();
		t.Alarm_tex = Obj("Alarm_tex", main_game).AddComponent<GUITexture>();
		t.Alarm_off = Obj("Alarm_off", main_game).AddComponent<GUITexture>();
		// GUITexture reads position and scale as screen fractions from the bottom left. Both
		// buttons therefore overlap at 94% across and 60% up, each 8% wide and 12% tall.
		foreach (GUITexture alarmButton in new[] { t.Alarm_tex, t.Alarm_off })
		{
			alarmButton.transform.localPosition = new Vector3(0.94f, 0.6f, 0);
			alarmButton.transform.localScale = new Vector3(0.08f, 0.12f, 1);
		}

		// What main_control switches between driving and the stretcher and hospital scenes.
		main_control control = Obj("main_control", main_game).AddComponent<main_control>();
		control.Bus = bus;
		// FindChild looks only among Bus's direct children by name, so the moving_vehicle object
		// made under bus above must keep that name and parent.
		control.moving_vehicle = bus.transform.FindChild("moving_vehicle").gameObject;
		// Each stretcher scene sits 2 units short in z of its patient site. static_vehicle is at
		// (0, 0, 28) by the patient site at (0, 0, 30), and pick_patient2 is at (-30, 0, 28) by
		// patient_2_ground at (-30, 0, 30).
		control.static_vehicle = Stretcher("static_vehicle", main_game, 0, 28);
		control.pick_patient1 = Obj("pick_patient1", main_game, false);
		control.pick_patient2 = Stretcher("pick_patient2", main_game, -30, 28);
		control.static_vehicle_hospital = Obj("Hospital reach anim", main_game, false);
		control.static2_vehicle_hospital = Obj("static2_vehicle_hospital", main_game, false);
		control.static_drop_home = Obj("static_drop_home", main_game, false);
		control.static_pick_hospital = Obj("static_pick_hospital", main_game, false);
		control.Camera_stretcher = Obj("Camera_stretcher", main_game, false);
		control.Camera_bus = Obj("Camera_bus", main_game);

		ArrowDirection arrow = Obj("arrow", bus, true, null, 0, 3, 0).AddComponent<ArrowDirection>();
		// The targets go patient site, hospital, second patient, home. Of the four markers made
		// next, only marker 1 starts active, because of i == 1.
		arrow.target = new[] { patientSite.transform, hospital.transform, patient2.transform, home.transform };
		arrow.arrow_points = Enumerable.Range(1, 4).Select(i => Obj("marker " + i, main_game, i == 1)).ToArray();
		arrow.rotationSpeed = 2;

		siren lights = Obj("siren", bus).AddComponent<siren>();
		lights.materials = new[] { Blank<Material>("red"), Blank<Material>("blue") };
		GameObject[] bulbs = Enumerable.Range(1, 3).Select(i => Obj("siren light " + i, bus)).ToArray();
		foreach (GameObject b in bulbs) { b.AddComponent<Renderer>(); b.AddComponent<LensFlare>(); }
		// Bulb order decides the roles: siren light 1 becomes sun, and lights 2 and 3 become red1
		// and red2.
		lights.sun = bulbs[0]; lights.red1 = bulbs[1]; lights.red2 = bulbs[2];

		Body("building", main_game, "buildings", 5, 0, 10);
		Body("old lady", main_game, "old_lady", -5, 0, 10);
		Body("human", main_game, "humans", -5, 0, 15);
		// The nurses stand 2 units on either side of the hospital at (30, 0, 30).
		GameObject[] nurses = { Obj("nurse 1", main_game, true, null, 28, 0, 30), Obj("nurse 2", main_game, true, null, 32, 0, 30) };
		foreach (GameObject n in nurses) n.AddComponent<Animation>();
		nurses[0].AddComponent<playnurs1anim>();
		nurses[1].AddComponent<playnurs2anim>();

		// Traffic: each car is a root object, with its sensor as a child.
		for (int i = 1; i <= 2; i++)
		{
			// For car 1, side is 1: the car starts at (10, 0, 0) and its points are (10, 0, 10),
			// (20, 0, 10) and (20, 0, 0). Car 2 mirrors this to negative x. The points are root
			// objects, so they stay put while TrafficSpline moves the car towards them.
			float side = i == 1 ? 1 : -1;
			GameObject car = Body("traffic car " + i, null, "traffic", 10 * side, 0, 0);
			// FreezeAll holds the body still, since TrafficSpline moves the car by setting its
			// transform directly.
			car.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			car.AddComponent<TrafficSpline>().wayPoints = Points("car " + i + " point", null, 10 * side, 10, 20 * side, 10, 20 * side, 0);
			// As a child placed 2 units along the car's local z, the sensor moves and turns with
			// the car.
			Body("sensor", car, null, 0, 0, 2).AddComponent<stopVehicle>();
		}

		// Cutscene fills reporter_scene, which was made inactive above.
		Cutscene(reporter);

		Obj("car hider").AddComponent<car_dactivate>().Car = Obj("parked car");
		Obj("camera hider").AddComponent<deactivate>().camera = Obj("intro camera");
		Obj("Screenshot Camera").AddComponent<takeScreenshot>();
		CarControl wheel = Obj("Steering Wheel").AddComponent<CarControl>();
		wheel.SteeringWheel = Blank<Texture>("SteeringWheel");
		wheel.PivotT = Blank<Texture>("Pivot");
	}

	/// <summary>A stretcher scene: the parked ambulance with Gameplay, the helper and the patient on the ground.</summary>
	static GameObject Stretcher(string name, GameObject parent, float x, float z)
	{
		// The scene is made inactive at (x, 0, z), and everything below is placed relative to it.
		// The helper stands at (2, 0, 0), and its points (4, 0, 0), (4, 0, -4) and (2, 0, -6) are
		// also children of the scene, so they move with it.
		GameObject scene = Obj(name, parent, false, null, x, 0, z);
		scene.AddComponent<Rigidbody>();
		// Gameplay's Start resets second_anim_bool and schedules its 4 s and 10 s calls, so its
		// timing is tied to this scene object.
		scene.AddComponent<Gameplay>();
		GameObject helper = Obj("helper", scene, true, null, 2, 0, 0);
		helper.AddComponent<Animation>();
		patient_helper h = helper.AddComponent<patient_helper>();
		h.wayPoints = Points("helper point", scene, 4, 0, 4, -4, 2, -6);
		h.look_at_point = Obj("look at", scene, true, null, 0, 0, -6).transform;
		GameObject patient = Obj("patient", scene, true, null, 3, 0, -1);
		// The patient stands at (3, 0, -1), and its path (3, 0, -3), (3, 0, -6), (1, 0, -8) is in
		// scene space.
		patient.AddComponent<patient_ground>().wayPoints = Points("patient point", scene, 3, -3, 3, -6, 1, -8);
		return scene;
	}

	/// <summary>The reporter scene's actors.</summary>
	static void Cutscene(GameObject reporter)
	{
		GameObject shooter = Body("shooter", reporter);
		shooter.AddComponent<Animation>();
		shooter.AddComponent<AudioSource>();
		// Body gives the shoot point a collider and the tag point; its transform, 40 units along
		// z, becomes movescript's point1.
		shooter.AddComponent<movescript>().point1 = Body("shoot point", reporter, "point", 0, 0, 40).transform;
		GameObject talker = Obj("talker", reporter, true, null, 2, 0, 40);
		talker.AddComponent<Animation>();
		talker.AddComponent<playanim>();
		GameObject talkerMain = Obj("talker main", reporter, true, null, -2, 0, 40);
		talkerMain.AddComponent<Animation>();
		talkerMain.AddComponent<play_anim_main>();

		GameObject runner = Body("runner", reporter, null, 10, 0, 0);
		runner.AddComponent<Animation>();
		runner.AddComponent<movescript1>().Car = Obj("runner car", reporter, true, null, 10, 0, 20);
		// The enemy body shares its place, (10, 0, 20), with runner car.
		Body("enemy", reporter, "enemy", 10, 0, 20);

		istrigger crash = Body("crash dummy", reporter, null, 20, 0, 0).AddComponent<istrigger>();
		// ragdoll starts inactive while normal and both crash cameras start active.
		crash.ragdol = Obj("ragdoll", reporter, false);
		crash.normal = Obj("normal", reporter);
		crash.cam1 = Obj("crash camera 1", reporter);
		crash.cam2 = Obj("crash camera 2", reporter);

		Obj("orbit camera", reporter, true, null, 20, 5, 0).AddComponent<cam_rotat>().point1 = Obj("orbit point", reporter).transform;

		// ref i sits at x -10 - 2i, that is -12, -14 and -16, at z 10. Referee i stands at the
		// same x at z 0, 10 units from its ref.
		Transform[] marks = Enumerable.Range(1, 3).Select(i => Body("ref " + i, reporter, null, -10 - 2 * i, 0, 10).transform).ToArray();
		for (int i = 1; i <= 3; i++)
		{
			Actions1 referee = Body("referee " + i, reporter, null, -10 - 2 * i, 0, 0).AddComponent<Actions1>();
			// Every referee gets all three marks in the same order, not only the mark at its own
			// x.
			referee.one = marks[0]; referee.two = marks[1]; referee.three = marks[2];
		}
	}
}
