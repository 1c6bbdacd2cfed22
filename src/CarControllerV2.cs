using UnityEngine;

/// <summary>
/// The player's car. It moves itself along x: gas speeds it up while fuel is left, the brake slows
/// it and then reverses it, and with neither it rolls to a stop. Left and right tilt it, it levels
/// itself when neither is held, and tilted past 90 degrees it lands on its roof and crashes.
/// </summary>
public class CarControllerV2 : MonoBehaviour {
	public float enginePower = 8;
	public float maxSpeed = 30;
	public float brakePower = 20;
	public float maxReverse = 8;
	public float rolling = 4;
	public float rotationCar = 60;
	public float spring = 20;
	public float senterOfMass = 20;
	public float fuelPerSecond = 1;

	/// <summary>
	/// Read by interfaceRace: forward speed this frame (negative in reverse), fuel left (50 is a full
	/// tank) and health (0 once crashed). Static, so Start sets them again on every scene load.
	/// </summary>
	public static float distVec;
	public static float maxFuel;
	public static float carHP;

	float speed;
	float tilt;

	void Start () {
		// Each level bought on the upgrades screen for the chosen car adds a fifth of the base value.
		int indexCar = PlayerPrefs.GetInt("indexCar");
		enginePower *= 1 + PlayerPrefs.GetInt("enginePower" + indexCar) * 0.2f;
		maxSpeed *= 1 + PlayerPrefs.GetInt("maxSpeed" + indexCar) * 0.2f;
		spring *= 1 + PlayerPrefs.GetInt("spring" + indexCar) * 0.2f;
		senterOfMass *= 1 + PlayerPrefs.GetInt("senterOfMass" + indexCar) * 0.2f;
		rotationCar *= 1 + PlayerPrefs.GetInt("rotationCar" + indexCar) * 0.2f;

		distVec = 0;
		maxFuel = 50;
		carHP = 100;
		speed = 0;
		tilt = 0;
	}

	void Update () {
		maxFuel = Mathf.MoveTowards(maxFuel, 0, fuelPerSecond * Time.deltaTime);

		if (carHP > 0) {
			if (Input.GetKey(KeyCode.UpArrow) && maxFuel > 0)
				speed = Mathf.MoveTowards(speed, maxSpeed, enginePower * Time.deltaTime);
			else if (Input.GetKey(KeyCode.DownArrow))
				speed = Mathf.MoveTowards(speed, -maxReverse, brakePower * Time.deltaTime);
			else
				speed = Mathf.MoveTowards(speed, 0, rolling * Time.deltaTime);

			// Spring and centre of gravity both help the car back onto its wheels.
			if (Input.GetKey(KeyCode.LeftArrow))
				tilt += rotationCar * Time.deltaTime;
			else if (Input.GetKey(KeyCode.RightArrow))
				tilt -= rotationCar * Time.deltaTime;
			else
				tilt = Mathf.MoveTowards(tilt, 0, (spring + senterOfMass) * Time.deltaTime);

			if (tilt > 90 || tilt < -90) {
				carHP = 0;
				speed = 0;
			}
		}

		transform.rotation = Quaternion.Euler(0, 0, tilt);
		transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
		distVec = speed;
	}

	void OnTriggerEnter (Collider col) {
		if (col.tag == "oil") {
			maxFuel = 50;
		}
		if (col.tag == "coin") {
			interfaceRace.coinLevel++;
			PlayerPrefs.SetInt("PlayerCoin", PlayerPrefs.GetInt("PlayerCoin") + 1);
			Destroy(col.gameObject);
		}
	}
}
