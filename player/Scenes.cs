using UnityEngine;

/// <summary>
/// The game's scenes, built as the Unity scenes hold them: each object with its inspector values.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("garag", Garag);
		Engine.AddScene("selectMap", SelectMap);
		Engine.AddScene("upgrades", Upgrades);
		for (int level = 1; level <= 3; level++)
		{
			int track = level;
			Engine.AddScene("track_" + track, () => Track(track));
		}
	}

	static void Sound()
	{
		new GameObject("sound").AddComponent<sound>();
	}

	/// <summary>
	/// What every screen has: the sound option applied to the listener, and the click sound.
	/// </summary>
	static AudioSource Click()
	{
		Sound();
		return new GameObject("click").AddComponent<AudioSource>();
	}

	static void Garag()
	{
		garag screen = new GameObject("garag").AddComponent<garag>();
		screen.Cars = new GameObject[5];
		for (int i = 0; i < screen.Cars.Length; i++)
			screen.Cars[i] = new GameObject("car_" + i);
		screen.priceCar = new int[] { 0, 300, 600, 1000, 1500 };
		screen.click = Click();
	}

	static void SelectMap()
	{
		selectMap screen = new GameObject("selectMap").AddComponent<selectMap>();
		screen.priceMap = new int[] { 0, 0, 200, 400 };
		screen.click = Click();
	}

	static void Upgrades()
	{
		new GameObject("upgrades").AddComponent<upgrades>().click = Click();
	}

	/// <summary>
	/// A long flat track (its top at y 0) that the car drives along x from 0: coins dropped along the
	/// first few hundred units, an oil can at 200, a teleport at 600 that leads on to 900, and a
	/// moving platform beside the track.
	/// </summary>
	static void Track(int level)
	{
		for (int i = 0; i < 5; i++)
			Box("track", new Vector3(450 + i * 1000, -1, 0), new Vector3(1000, 2, 10), false);

		GameObject car = Box("Player", new Vector3(0, 1, 0), new Vector3(4, 2, 2), false);
		car.AddComponent<CarControllerV2>();
		car.AddComponent<interfaceRace>().level = level;
		teleport jump = car.AddComponent<teleport>();
		jump.target = car.transform;
		jump.exitTeleport = new GameObject("exitTeleport").transform;
		jump.exitTeleport.position = new Vector3(900, 1, 0);
		Box("teleport", new Vector3(600, 1, 0), new Vector3(2, 4, 10), true);

		// spawnCoin steps on from its start, going back there after each step, and casts its rays
		// along its forward, turned down.
		GameObject coins = new GameObject("spawnCoin");
		coins.transform.position = new Vector3(-3, 90, 0);
		coins.transform.rotation = Quaternion.Euler(90, 0, 0);
		spawnCoin spawner = coins.AddComponent<spawnCoin>();
		spawner.coin = Prefab(Box("coin", new Vector3(0, 0, 0), new Vector3(2, 2, 2), true));
		spawner.Kol_coin = 20;
		spawner.distSpawn = new int[] { 10, 30 };

		GameObject can = Box("oil", new Vector3(0, 0, 0), new Vector3(2, 2, 2), true);
		oil refill = can.AddComponent<oil>();
		refill.soundCoin = can.AddComponent<AudioSource>();
		GameObject oils = new GameObject("spawnOil");
		oils.transform.position = new Vector3(200, 1, 0);
		oils.AddComponent<spawnOil>().oil = Prefab(can);

		movePointTrack platform = Box("track", new Vector3(300, 5, 30), new Vector3(20, 1, 10), false).AddComponent<movePointTrack>();
		platform.speedMovePoint = 20;
		platform.timeMovePoint = 3;

		Sound();
	}

	static GameObject Box(string tag, Vector3 position, Vector3 size, bool trigger)
	{
		GameObject box = new GameObject(tag) { tag = tag };
		box.transform.position = position;
		BoxCollider collider = box.AddComponent<BoxCollider>();
		collider.size = size;
		collider.isTrigger = trigger;
		return box;
	}

	static GameObject Prefab(GameObject gameObject)
	{
		Engine.KeepOutOfScene(gameObject);
		return gameObject;
	}
}
