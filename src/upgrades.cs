/*
 * Runs a car upgrade screen built on Unity's immediate-mode GUI, with every bit of persistent
 * state kept in PlayerPrefs. Start reads the selected car index and sets the five level caps for
 * that car. Each frame, Update reloads the coin balance and that car's five upgrade levels, picks
 * the label language and recomputes prices. OnGUI then draws the panel and handles the clicks, so
 * a purchase written to PlayerPrefs in OnGUI shows up only after the next Update reloads it. The
 * options and BuyUpgradesB flags choose whether the options panel or the purchase confirmation is
 * shown on top of the main view, and further buttons open share pages or load the track or
 * map-selection scenes.
 */
using UnityEngine;

public class upgrades : MonoBehaviour {
	public AudioSource click;
	public GUIStyle iconUpgrades;
	public GUIStyle buyBox;
	public GUIStyle optoinsButton;
	public GUIStyle boxOptions;
	public GUIStyle clearButton;
	public GUIStyle garagFon;
	public GUIStyle button;
	public GUIStyle stringText;

	public GUIStyle text;

	/// <summary>
	/// Slot (0 to 4) the purchase dialog is asking about; it is reset to 0 whenever the dialog
	/// closes.
	/// </summary>
	int idUpgrades;
	/// <summary>
	/// Car whose levels, caps and prices are shown; it is read once in Start and is also the suffix
	/// of every per-car level key.
	/// </summary>
	int indexCar;
	
	/// <summary>
	/// Current levels for the five slots, in the order power, max speed, spring, center of mass,
	/// rotation; reloaded from PlayerPrefs every frame.
	/// </summary>
	int[] indexUpgrades = new int[5];
	/// <summary>
	/// Price of the next level for each slot, recomputed in Update from the level and the car
	/// index.
	/// </summary>
	int[] bayIndexUpgrades = new int[5];
	/// <summary>
	/// Level cap per slot; it stays all zero when indexCar is not 0 to 4, which makes every slot
	/// show "Maximum" and ignore clicks.
	/// </summary>
	int[] maxUpgrades = new int[5];

	/// <summary>
	/// Frame copy of the stored coin balance; a purchase subtracts from it and writes it straight
	/// back to PlayerPrefs.
	/// </summary>
	int coin;

	/// <summary>
	/// True while the buy confirmation dialog is open; while it is set, the slot tiles are not
	/// processed and the Play and Track clicks are ignored.
	/// </summary>
	bool BuyUpgradesB;
	/// <summary>
	/// Set by the Play button so that the loading label is drawn.
	/// </summary>
	bool loading;
	/// <summary>
	/// True while the options panel is open; the slot tiles are not processed while it is set.
	/// </summary>
	bool options;

	/// <summary>
	/// Localized texts, refilled every frame in Update from the "language" preference.
	/// </summary>
	string infoText;
	string enginePower;
	string maxSpeed;
	string spring;
	string senterOfMass;
	string rotationCar;

	/// <summary>
	/// Share data for the first share button; Title and Description are URL-escaped before they are
	/// appended to the share query.
	/// </summary>
	string ApplicationLink = "https://play.google.com/store/apps/details?id=com.BrameVio.RevolutionHillClimb";
	string Title = "Revolution Hill Climb 3d";
	string Description = "Reaches the top of the machines, starting with an old retro Bigfoot to the powerful monster.";
	
	//twitter
	const string Address = "http://twitter.com/intent/tweet";
	const string textT = "Reaches the top of the machines, starting with an old retro Bigfoot to the powerful monster.";
	const string url = "https://play.google.com/store/apps/details?id=com.BrameVio.RevolutionHillClimb";
	const string lang = "en";

	void Start()
	{
		// Prepares the interstitial that the Track button later shows, and displays the banner,
		// which the Play button later turns off.
		AdmobAd.Instance ().LoadInterstitialAd (true);
		AdmobAd.Instance ().ShowBannerAd ();
		// Font sizes scale with screen width using integer division; on a 1280-pixel-wide screen,
		// 1280 / 35 gives 36.
		button.fontSize = Screen.width / 35;
		text.fontSize = Screen.width / 35;
		optoinsButton.fontSize = Screen.width / 35;
		buyBox.fontSize = Screen.width / 35;
		loading = false;


		// GetInt returns 0 for a missing key, so a player with no saved choice gets car 0's caps.
		indexCar = PlayerPrefs.GetInt ("indexCar");
		// Fixed caps per car; for car 1, power tops out at level 10 and rotation at level 3.
		if (indexCar == 0) {
			maxUpgrades[0] = 6;
			maxUpgrades[1] = 7;
			maxUpgrades[2] = 8;
			maxUpgrades[3] = 3;
			maxUpgrades[4] = 5;
		}
		if (indexCar == 1) {
			maxUpgrades[0] = 10;
			maxUpgrades[1] = 8;
			maxUpgrades[2] = 4;
			maxUpgrades[3] = 4;
			maxUpgrades[4] = 3;
		}
		if (indexCar == 2) {
			maxUpgrades[0] = 10;
			maxUpgrades[1] = 8;
			maxUpgrades[2] = 6;
			maxUpgrades[3] = 3;
			maxUpgrades[4] = 6;
		}
		if (indexCar == 3) {
			maxUpgrades[0] = 7;
			maxUpgrades[1] = 8;
			maxUpgrades[2] = 8;
			maxUpgrades[3] = 6;
			maxUpgrades[4] = 9;
		}
		if (indexCar == 4) {
			maxUpgrades[0] = 11;
			maxUpgrades[1] = 10;
			maxUpgrades[2] = 8;
			maxUpgrades[3] = 6;
			maxUpgrades[4] = 10;
		}
	}

    void Update()
	{
		// Levels are kept per car by appending indexCar to the key; car 2's spring level is stored
		// under "spring2".
		coin = PlayerPrefs.GetInt ("PlayerCoin");
		indexUpgrades[0] = PlayerPrefs.GetInt("enginePower"+indexCar);
		indexUpgrades[1] = PlayerPrefs.GetInt("maxSpeed"+indexCar);
		indexUpgrades[2] = PlayerPrefs.GetInt("spring"+indexCar);
		indexUpgrades[3] = PlayerPrefs.GetInt("senterOfMass"+indexCar);
		indexUpgrades[4] = PlayerPrefs.GetInt("rotationCar"+indexCar);

		// A stored language of 0 selects the English strings and any other value selects Russian;
		// OnGUI checks the same preference for its own texts.
		if(PlayerPrefs.GetInt("language") == 0)
		{
			infoText = "Increase the level of his car to go faster and farther.";
			enginePower = "Power";
			maxSpeed = "Max. speed";
			spring = "Spring";
			senterOfMass = "Center of gravity";
			rotationCar = "Rotation";
		}
		else
		{
			infoText = "Повышайте уровень своей машины, чтобы ехать быстрее и дальше.";
			enginePower = "Мощность";
			maxSpeed = "Макс. скорость";
			spring = "Амортизаторы";
			senterOfMass = "Центр тяжести";
			rotationCar = "Вращения";
		}
		// The price grows by 5 coins for each level and each later car index; car 2 at level 3
		// costs (3 + 2 + 1) * 5 = 30 coins.
		bayIndexUpgrades [0] = (indexUpgrades [0] + (indexCar + 1)) * 5;
		bayIndexUpgrades [1] = (indexUpgrades [1] + (indexCar + 1)) * 5;
		bayIndexUpgrades [2] = (indexUpgrades [2] + (indexCar + 1)) * 5;
		bayIndexUpgrades [3] = (indexUpgrades [3] + (indexCar + 1)) * 5;
		bayIndexUpgrades [4] = (indexUpgrades [4] + (indexCar + 1)) * 5;
	}

	void OnGUI()
	{
		// The full-screen background is drawn first so every later control appears on top of it.
		GUI.Box (new Rect (0, 0, Screen.width, Screen.height), string.Empty, garagFon);


		// The upgrade panel art uses the same vertical band that the five invisible slot tiles
		// cover further down.
		GUI.Box (new Rect (Screen.width * 0.01f, Screen.height / 4.5f, Screen.width / 1.02f, Screen.height / 2.4f), string.Empty, iconUpgrades);

		// The text style is shared and is resized again later for the coin count and the loading
		// label, so its size must be set before each use.
		text.fontSize = Screen.width / 18;

		// Each language branch has its own hand-tuned x positions for the titles, level and price
		// labels, so a layout change must be made in both branches.
		if (PlayerPrefs.GetInt ("language") == 0) {
			text.normal.textColor = Color.white;
			GUI.Label (new Rect (Screen.width / 2.6f, Screen.height * 0.03f, 500, 200), "Improve", text);

			stringText.alignment = TextAnchor.UpperLeft;
			stringText.fontSize = Screen.width / 43;
			//名前
			GUI.Label (new Rect (Screen.width * 0.07f, Screen.height / 4, 300, 150), string.Empty + enginePower, stringText);
			GUI.Label (new Rect (Screen.width / 4.27f, Screen.height / 4, 300, 150), string.Empty + maxSpeed, stringText);
			GUI.Label (new Rect (Screen.width / 2.17f, Screen.height / 4, 300, 150), string.Empty + spring, stringText);
			GUI.Label (new Rect (Screen.width / 1.65f, Screen.height / 4, 300, 150), string.Empty + senterOfMass, stringText);
			GUI.Label (new Rect (Screen.width / 1.19f, Screen.height / 4, 300, 150), string.Empty + rotationCar, stringText);
			// Shows each slot as current level out of cap, such as "Level 3/7".
			GUI.Label (new Rect (Screen.width * 0.055f, Screen.height / 1.95f, 300, 150), "Level " + indexUpgrades [0] + "/" + maxUpgrades [0], stringText);
			GUI.Label (new Rect (Screen.width / 4, Screen.height / 1.95f, 300, 150), "Level " + indexUpgrades [1] + "/" + maxUpgrades [1], stringText);
			GUI.Label (new Rect (Screen.width / 2.22f, Screen.height / 1.95f, 300, 150), "Level " + indexUpgrades [2] + "/" + maxUpgrades [2], stringText);
			GUI.Label (new Rect (Screen.width / 1.54f, Screen.height / 1.95f, 300, 150), "Level " + indexUpgrades [3] + "/" + maxUpgrades [3], stringText);
			GUI.Label (new Rect (Screen.width / 1.187f, Screen.height / 1.95f, 300, 150), "Level " + indexUpgrades [4] + "/" + maxUpgrades [4], stringText);


			// The price is shown only while the slot is below its cap; at the cap, "Maximum" takes
			// its place.
			if(indexUpgrades[0] < maxUpgrades[0])
				GUI.Label (new Rect (Screen.width * 0.05f, Screen.height / 1.76f, 300, 150), "Cost " + bayIndexUpgrades [0] + " coin", stringText);
			else
				GUI.Label (new Rect (Screen.width * 0.05f, Screen.height / 1.76f, 300, 150), "Maximum", stringText);

			if(indexUpgrades[1] < maxUpgrades[1])
				GUI.Label (new Rect (Screen.width / 4.1f, Screen.height / 1.76f, 300, 150), "Cost " + bayIndexUpgrades [1] + " coin", stringText);
			else
				GUI.Label (new Rect (Screen.width / 4.0f, Screen.height / 1.76f, 300, 150), "Maximum", stringText);

			if(indexUpgrades[2] < maxUpgrades[2])
				GUI.Label (new Rect (Screen.width / 2.27f, Screen.height / 1.76f, 300, 150), "Cost " + bayIndexUpgrades [2] + " coin", stringText);
			else
				GUI.Label (new Rect (Screen.width / 2.25f, Screen.height / 1.76f, 300, 150), "Maximum", stringText);

			if(indexUpgrades[3] < maxUpgrades[3])
				GUI.Label (new Rect (Screen.width / 1.57f, Screen.height / 1.76f, 300, 150), "Cost " + bayIndexUpgrades [3] + " coin", stringText);
			else
				GUI.Label (new Rect (Screen.width / 1.57f, Screen.height / 1.76f, 300, 150), "Maximum", stringText);

			if(indexUpgrades[4] < maxUpgrades[4])
				GUI.Label (new Rect (Screen.width / 1.2f, Screen.height / 1.76f, 300, 150), "Cost " + bayIndexUpgrades [4] + " coin", stringText);
			else
				GUI.Label (new Rect (Screen.width / 1.19f, Screen.height / 1.76f, 300, 150), "Maximum", stringText);

		}else
		{
			text.normal.textColor = Color.white;
			GUI.Label (new Rect (Screen.width / 2.9f, Screen.height * 0.03f, 500, 200), "Улучшения", text);
			
			stringText.alignment = TextAnchor.UpperLeft;
			stringText.fontSize = Screen.width / 43;

			GUI.Label (new Rect (Screen.width * 0.05f, Screen.height / 4, 300, 150), string.Empty + enginePower, stringText);
			GUI.Label (new Rect (Screen.width / 4.45f, Screen.height / 4, 300, 150), string.Empty + maxSpeed, stringText);
			GUI.Label (new Rect (Screen.width / 2.35f, Screen.height / 4, 300, 150), string.Empty + spring, stringText);
			GUI.Label (new Rect (Screen.width / 1.63f, Screen.height / 4, 300, 150), string.Empty + senterOfMass, stringText);
			GUI.Label (new Rect (Screen.width / 1.19f, Screen.height / 4, 300, 150), string.Empty + rotationCar, stringText);
			// Russian counterparts of the level labels, each with its own x position.
			GUI.Label (new Rect (Screen.width * 0.04f, Screen.height / 1.95f, 300, 150), "Уровень " + indexUpgrades [0] + "/" + maxUpgrades [0], stringText);
			GUI.Label (new Rect (Screen.width / 4.33f, Screen.height / 1.95f, 300, 150), "Уровень " + indexUpgrades [1] + "/" + maxUpgrades [1], stringText);
			GUI.Label (new Rect (Screen.width / 2.31f, Screen.height / 1.95f, 300, 150), "Уровень " + indexUpgrades [2] + "/" + maxUpgrades [2], stringText);
			GUI.Label (new Rect (Screen.width / 1.585f, Screen.height / 1.95f, 300, 150), "Уровень " + indexUpgrades [3] + "/" + maxUpgrades [3], stringText);
			GUI.Label (new Rect (Screen.width / 1.215f, Screen.height / 1.95f, 300, 150), "Уровень " + indexUpgrades [4] + "/" + maxUpgrades [4], stringText);
			

			// Same rule as the English branch: price below the cap, "Maximum" at it.
			if(indexUpgrades[0] < maxUpgrades[0])
				GUI.Label (new Rect (Screen.width * 0.028f, Screen.height / 1.76f, 300, 150), "Стоит " + bayIndexUpgrades [0] + " монет", stringText);
			else
				GUI.Label (new Rect (Screen.width * 0.05f, Screen.height / 1.76f, 300, 150), "Максимум", stringText);
			
			if(indexUpgrades[1] < maxUpgrades[1])
				GUI.Label (new Rect (Screen.width / 4.47f, Screen.height / 1.76f, 300, 150), "Стоит " + bayIndexUpgrades [1] + " монет", stringText);
			else
				GUI.Label (new Rect (Screen.width / 4.05f, Screen.height / 1.76f, 300, 150), "Максимум", stringText);
			
			if(indexUpgrades[2] < maxUpgrades[2])
				GUI.Label (new Rect (Screen.width / 2.39f, Screen.height / 1.76f, 300, 150), "Стоит " + bayIndexUpgrades [2] + " монет", stringText);
			else
				GUI.Label (new Rect (Screen.width / 2.25f, Screen.height / 1.76f, 300, 150), "Максимум", stringText);
			
			if(indexUpgrades[3] < maxUpgrades[3])
				GUI.Label (new Rect (Screen.width / 1.62f, Screen.height / 1.76f, 300, 150), "Стоит " + bayIndexUpgrades [3] + " монет", stringText);
			else
				GUI.Label (new Rect (Screen.width / 1.56f, Screen.height / 1.76f, 300, 150), "Максимум", stringText);
			
			if(indexUpgrades[4] < maxUpgrades[4])
				GUI.Label (new Rect (Screen.width / 1.23f, Screen.height / 1.76f, 300, 150), "Стоит " + bayIndexUpgrades [4] + " монет", stringText);
			else
				GUI.Label (new Rect (Screen.width / 1.2f, Screen.height / 1.76f, 300, 150), "Максимум", stringText);
		}

		// The coin balance is drawn in yellow at a larger size than the labels.
		text.fontSize = Screen.width / 25;
		text.normal.textColor = Color.yellow;
		GUI.Label (new Rect (Screen.width * 0.08f, Screen.height * 0.04f, 500, 200), coin+string.Empty, text);

		// The style was left-aligned above, so the info text switches it to centered; the next
		// frame sets it back to left alignment.
		stringText.alignment = TextAnchor.UpperCenter;
		stringText.fontSize = Screen.width / 40;
		GUI.Label (new Rect (Screen.width * 0.1f, Screen.height / 1.4f, Screen.width / 1.3f, 300), string.Empty + infoText, stringText);

		// Invisible top-right button that opens the options panel; it stays clickable even while
		// the purchase dialog is open.
		if(GUI.Button(new Rect(Screen.width / 1.085f, Screen.height * 0.015f, Screen.width / 14, Screen.height / 8),string.Empty, clearButton))
		{
			click.Play();
			options = true;
		}

		if(options)
		{
			GUI.Box (new Rect (Screen.width / 6, Screen.height / 5, Screen.width / 1.5f, Screen.height / 2), string.Empty, boxOptions);
			if(PlayerPrefs.GetInt("language") == 0)
			{
				// The label reflects the stored "sound" value (0 shows ON), and a click flips that
				// value between 0 and 1.
				if(PlayerPrefs.GetInt ("sound") == 0) 
				{
					if(GUI.Button(new Rect(Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 10), "Sound - ON", optoinsButton))
					{
						click.Play();
						PlayerPrefs.SetInt("sound", 1);
					}
				}
				else
					if(GUI.Button(new Rect(Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 10), "Sound - OFF", optoinsButton))
					{
						click.Play();
						PlayerPrefs.SetInt("sound", 0);
					}
				
				// Setting the language takes effect at once for the later language checks in this
				// same OnGUI pass, while Update's strings change on the next frame.
				if(GUI.Button(new Rect(Screen.width / 4, Screen.height / 2.15f, Screen.width / 2, Screen.height / 10), "Language - English", optoinsButton))
				{
					click.Play();
					PlayerPrefs.SetInt("language", 1);
				}
				
				if(GUI.Button(new Rect(Screen.width / 2.6f, Screen.height / 1.6f, Screen.width / 4, Screen.height / 9), "Close", button))
				{
					click.Play();
					options = false;
				}
			}
			else
			{
				// The Russian branch draws the language button before the sound button, but both
				// keep the same rectangles as in English, so the panel looks the same.
				if(GUI.Button(new Rect(Screen.width / 4, Screen.height / 2.15f, Screen.width / 2, Screen.height / 10), "Язык - Русский", optoinsButton))
				{
					click.Play();
					PlayerPrefs.SetInt("language", 0);
				}
				
				if(PlayerPrefs.GetInt ("sound") == 0) 
				{
					if(GUI.Button(new Rect(Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 10), "Звук - Вкл.", optoinsButton))
					{
						click.Play();
						PlayerPrefs.SetInt("sound", 1);
					}
				}
				else
					if(GUI.Button(new Rect(Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 10), "Звук - Выкл.", optoinsButton))
					{
						click.Play();
						PlayerPrefs.SetInt("sound", 0);
					}

				if(GUI.Button(new Rect(Screen.width / 2.6f, Screen.height / 1.6f, Screen.width / 4, Screen.height / 9), "Закрыть", button))
				{
					click.Play();
					options = false;
				}
			}
		}
		
		// Opens a share page in the browser, with the title and description escaped for the query
		// string.
		if(GUI.Button(new Rect(Screen.width / 1.18f, Screen.height * 0.015f, Screen.width / 18, Screen.height / 8),string.Empty, clearButton))
		{
			click.Play();
			Application.OpenURL("http://vk.com/share.php?url="+ApplicationLink+"&title="+WWW.EscapeURL(Title)+"&description="+WWW.EscapeURL(Description));
		}
		
		// Opens a prefilled post with the escaped text, store page and language code.
		if(GUI.Button(new Rect(Screen.width / 1.283f, Screen.height * 0.015f, Screen.width / 18, Screen.height / 8),string.Empty, clearButton))
		{
			click.Play();
			Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(textT) + "&url=" + WWW.EscapeURL(url)+ "&lang=" + WWW.EscapeURL(lang));
		}
		
		//menu
		if(!options && !BuyUpgradesB)
		{
			// Five invisible tiles, each a fifth of the screen wide, laid over the panel; a tile
			// whose slot is already at its cap plays no click and opens nothing.
			if(GUI.Button(new Rect(Screen.width * 0.01f, Screen.height / 4.5f, Screen.width / 5.2f, Screen.height / 2.4f),string.Empty, clearButton))
				if(indexUpgrades[0] < maxUpgrades[0])
				{
					click.Play();
					idUpgrades = 0;
					BuyUpgradesB = true;
				}
			
			if(GUI.Button(new Rect(Screen.width / 4.83f, Screen.height / 4.5f, Screen.width / 5.2f, Screen.height / 2.4f),string.Empty, clearButton))
				if(indexUpgrades[1] < maxUpgrades[1])
				{
					click.Play();
					idUpgrades = 1;
					BuyUpgradesB = true;
				}
			
			if(GUI.Button(new Rect(Screen.width / 2.48f, Screen.height / 4.5f, Screen.width / 5.2f, Screen.height / 2.4f),string.Empty, clearButton))
				if(indexUpgrades[2] < maxUpgrades[2])
				{
					click.Play();
					idUpgrades = 2;
					BuyUpgradesB = true;
				}
			
			if(GUI.Button(new Rect(Screen.width / 1.66f, Screen.height / 4.5f, Screen.width / 5.2f, Screen.height / 2.4f),string.Empty, clearButton))
				if(indexUpgrades[3] < maxUpgrades[3])
				{
					click.Play();
					idUpgrades = 3;
					BuyUpgradesB = true;
				}
			
			if(GUI.Button(new Rect(Screen.width / 1.25f, Screen.height / 4.5f, Screen.width / 5.2f, Screen.height / 2.4f),string.Empty, clearButton))
				if(indexUpgrades[4] < maxUpgrades[4])
				{
					click.Play();
					idUpgrades = 4;
					BuyUpgradesB = true;
				}
		}
		
		// The dialog text depends on the chosen slot, and its price comes from bayIndexUpgrades
		// for that slot.
		if(BuyUpgradesB)
		{
			if(PlayerPrefs.GetInt("language") == 0)
			{
				if(idUpgrades == 0)
					GUI.Box (new Rect (Screen.width / 3.68f, Screen.height / 3, Screen.width / 2.2f, Screen.height / 4), "Buy engine power for " + bayIndexUpgrades[idUpgrades] + " coins?", buyBox);
				
				if(idUpgrades == 1)
					GUI.Box (new Rect (Screen.width / 3.68f, Screen.height / 3, Screen.width / 2.2f, Screen.height / 4), "Buy max speed for " + bayIndexUpgrades[idUpgrades] + " coins?", buyBox);
				
				if(idUpgrades == 2)
					GUI.Box (new Rect (Screen.width / 3.68f, Screen.height / 3, Screen.width / 2.2f, Screen.height / 4), "Buy spring for " + bayIndexUpgrades[idUpgrades] + " coins?", buyBox);
				
				if(idUpgrades == 3)
					GUI.Box (new Rect (Screen.width / 3.68f, Screen.height / 3, Screen.width / 2.2f, Screen.height / 4), "Buy senter of mass for " + bayIndexUpgrades[idUpgrades] + " coins?", buyBox);
						
				if(idUpgrades == 4)
					GUI.Box (new Rect (Screen.width / 3.68f, Screen.height / 3, Screen.width / 2.2f, Screen.height / 4), "Buy rotation car for " + bayIndexUpgrades[idUpgrades] + " coins?", buyBox);

				// Yes acts only when the balance covers the price; otherwise the click does
				// nothing and the dialog stays open until No is pressed.
				if(GUI.Button(new Rect(Screen.width / 3.25f, Screen.height / 1.6f, Screen.width / 6, Screen.height / 15), "Yes", button))
				if(coin >= bayIndexUpgrades[idUpgrades])
				{
					click.Play();
					// Writes level plus one under the per-car key; indexUpgrades itself is not
					// changed here, because Update rereads it on the next frame.
					if(idUpgrades == 0)
						PlayerPrefs.SetInt("enginePower" +indexCar, indexUpgrades[0] + 1);

					if(idUpgrades == 1)
						PlayerPrefs.SetInt("maxSpeed" +indexCar, indexUpgrades[1] + 1);

					if(idUpgrades == 2)
						PlayerPrefs.SetInt("spring" +indexCar, indexUpgrades[2] + 1);

					if(idUpgrades == 3)
						PlayerPrefs.SetInt("senterOfMass" +indexCar, indexUpgrades[3] + 1);

					if(idUpgrades == 4)
						PlayerPrefs.SetInt("rotationCar" +indexCar, indexUpgrades[4] + 1);

					// With 100 coins and a price of 30, the stored balance becomes 70.
					coin = coin - bayIndexUpgrades[idUpgrades];
					PlayerPrefs.SetInt("PlayerCoin", coin);
					// Resets the selected slot and closes the dialog, so the slot tiles become
					// clickable again.
					idUpgrades = 0;
					BuyUpgradesB = false;
				}

				// No closes the dialog without spending anything.
				if(GUI.Button(new Rect(Screen.width / 1.9f, Screen.height / 1.6f, Screen.width / 6, Screen.height / 15), "No", button))
				{
					click.Play();
					idUpgrades = 0;
					BuyUpgradesB = false;
				}
			}else
			{
				// Russian dialog texts; the purchase logic below mirrors the English branch
				// exactly.
				if(idUpgrades == 0)
					GUI.Box (new Rect (Screen.width / 3.68f, Screen.height / 3, Screen.width / 2.2f, Screen.height / 4), "Повысить мощность за " + bayIndexUpgrades[idUpgrades] + " монет?", buyBox);
				
				if(idUpgrades == 1)
					GUI.Box (new Rect (Screen.width / 3.68f, Screen.height / 3, Screen.width / 2.2f, Screen.height / 4), "Повысить максимальную скорость за " + bayIndexUpgrades[idUpgrades] + " монет?", buyBox);
				
				if(idUpgrades == 2)
					GUI.Box (new Rect (Screen.width / 3.68f, Screen.height / 3, Screen.width / 2.2f, Screen.height / 4), "Повысить уровень амортизаторов за " + bayIndexUpgrades[idUpgrades] + " монет?", buyBox);
				
				if(idUpgrades == 3)
					GUI.Box (new Rect (Screen.width / 3.68f, Screen.height / 3, Screen.width / 2.2f, Screen.height / 4), "Опустить центр тяжести машины за " + bayIndexUpgrades[idUpgrades] + " монет?", buyBox);
				
				if(idUpgrades == 4)
					GUI.Box (new Rect (Screen.width / 3.68f, Screen.height / 3, Screen.width / 2.2f, Screen.height / 4), "Сделать машину более маневренее за " + bayIndexUpgrades[idUpgrades] + " монет?", buyBox);

				
				// Same coin check, level write and coin deduction as the English Yes button.
				if(GUI.Button(new Rect(Screen.width / 3.25f, Screen.height / 1.6f, Screen.width / 6, Screen.height / 15), "Да", button))
					if(coin >= bayIndexUpgrades[idUpgrades])
				{
					click.Play();
					if(idUpgrades == 0)
						PlayerPrefs.SetInt("enginePower" +indexCar, indexUpgrades[0] + 1);
					
					if(idUpgrades == 1)
						PlayerPrefs.SetInt("maxSpeed" +indexCar, indexUpgrades[1] + 1);
					
					if(idUpgrades == 2)
						PlayerPrefs.SetInt("spring" +indexCar, indexUpgrades[2] + 1);
					
					if(idUpgrades == 3)
						PlayerPrefs.SetInt("senterOfMass" +indexCar, indexUpgrades[3] + 1);
					
					if(idUpgrades == 4)
						PlayerPrefs.SetInt("rotationCar" +indexCar, indexUpgrades[4] + 1);

					coin = coin - bayIndexUpgrades[idUpgrades];
					PlayerPrefs.SetInt("PlayerCoin", coin);
					idUpgrades = 0;
					BuyUpgradesB = false;
				}
				
				if(GUI.Button(new Rect(Screen.width / 1.9f, Screen.height / 1.6f, Screen.width / 6, Screen.height / 15), "Нет", button))
				{
					click.Play();
					idUpgrades = 0;
					BuyUpgradesB = false;
				}
			}
		}


		// The language is read again here, so a language change made earlier in this pass already
		// shows in these buttons.
		if(PlayerPrefs.GetInt("language") == 0)
		{
			// GUI.Button is evaluated first, so the button is still drawn while the dialog is open
			// and only its click is ignored.
			if(GUI.Button(new Rect(Screen.width / 1.4f, Screen.height / 1.2f, Screen.width / 4, Screen.height / 9), "Play", button) && !BuyUpgradesB)
			{
				click.Play();
				// Turns the ads off, shows the loading label, then loads the scene named "track_"
				// followed by the stored map index, so map 3 loads "track_3".
				AdmobAd.Instance().DisableAd();
				loading = true;
				if(PlayerPrefs.GetInt("indexMap") == 0)
					Application.LoadLevel("track_1");
				Application.LoadLevel("track_"+PlayerPrefs.GetInt("indexMap"));
			}

			// Shows the interstitial prepared in Start before switching to the map-selection
			// scene.
			if(GUI.Button(new Rect(Screen.width * 0.04f, Screen.height / 1.2f, Screen.width / 4, Screen.height / 9), "Track", button) && !BuyUpgradesB)
			{
				click.Play();
				AdmobAd.Instance().ShowInterstitialAd();
				Application.LoadLevel("selectMap");
			}

			// Drawn only after Play has set loading.
			if(loading)
			{
				text.fontSize = Screen.width / 20;
				GUI.Label (new Rect (Screen.width / 2.6f, Screen.height / 1.4f, 500, 300), "Loading...", text);
			}
		}else
		{
			// Russian Play button, with the same ad, loading and scene-name steps as the English
			// one.
			if(GUI.Button(new Rect(Screen.width / 1.4f, Screen.height / 1.2f, Screen.width / 4, Screen.height / 9), "Играть", button) && !BuyUpgradesB)
			{
				click.Play();
				AdmobAd.Instance().DisableAd();
				loading = true;
				if(PlayerPrefs.GetInt("indexMap") == 0)
					Application.LoadLevel("track_1");
				Application.LoadLevel("track_"+PlayerPrefs.GetInt("indexMap"));
			}
			
			// Russian Track button, with the same interstitial and scene switch.
			if(GUI.Button(new Rect(Screen.width * 0.04f, Screen.height / 1.2f, Screen.width / 4, Screen.height / 9), "Трассы", button) && !BuyUpgradesB)
			{
				click.Play();
				AdmobAd.Instance().ShowInterstitialAd();
				Application.LoadLevel("selectMap");
			}
			
			// Russian loading label, drawn under the same condition.
			if(loading)
			{
				text.fontSize = Screen.width / 20;
				GUI.Label (new Rect (Screen.width / 2.6f, Screen.height / 1.4f, 500, 300), "Загрузка...", text);
			}
		}
	}
}
