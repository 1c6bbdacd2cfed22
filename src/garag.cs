/*
 * Runs the garage screen where the player browses, buys and picks a car. Update reloads the saved
 * car index and coin balance from PlayerPrefs every frame and leaves only the chosen car model
 * active. OnGUI draws the immediate-mode menu that writes those same keys. The two methods share
 * state mainly through PlayerPrefs keys: indexCar, PlayerCoin, BuyCar_ plus an index, language,
 * choiceLanguage and sound. Until choiceLanguage is 1, only the language picker, coin label,
 * purchase box and the share and rating buttons appear; the title, options panel, car arrows and
 * continue button wait for that choice.
 */
using UnityEngine;

public class garag : MonoBehaviour {
	private string ApplicationLink = "https://play.google.com/store/apps/details?id=com.BrameVio.RevolutionHillClimb";
	private string Title = "Revolution Hill Climb 3d";
	private string Description = "Reaches the top of the machines, starting with an old retro Bigfoot to the powerful monster.";
	/// <summary>
	/// Scene objects for each car, one per index; Update keeps only the one at indexCar active.
	/// </summary>
	public GameObject[] Cars;
	/// <summary>
	/// Coin price for each car, read with indexCar, so it needs at least as many entries as Cars.
	/// </summary>
	public int[]priceCar;
	/// <summary>
	/// True while the purchase confirmation is open; it hides the locked price box.
	/// </summary>
	bool  BuyCarB;
	bool  options;
	public   AudioSource click;
	/// <summary>
	/// Cached copy refreshed by Update while still 0; OnGUI reads the PlayerPrefs key directly
	/// instead.
	/// </summary>
	private int choiceLanguage;
	/// <summary>
	/// 1 when the car at indexCar is owned; an unset BuyCar_ key reads as 0, meaning locked.
	/// </summary>
	int BuyCar;

	/// <summary>
	/// Parts of the tweet link that the second share button builds in OnGUI.
	/// </summary>
	const string Address = "http://twitter.com/intent/tweet";
	const string textT = "Reaches the top of the machines, starting with an old retro Bigfoot to the powerful monster.";
	const string url = "https://play.google.com/store/apps/details?id=com.BrameVio.RevolutionHillClimb";
	const string lang = "en";
	
		
	int indexCar;
	int coin;
	public GUIStyle buyBox;
	public GUIStyle optoinsButton;
	public GUIStyle rating;
	public GUIStyle boxOptions;
	public GUIStyle clearButton;
	public GUIStyle garagFon;
	public GUIStyle button;
	public GUIStyle CarNext;
	public GUIStyle CarBack;
	public GUIStyle locked;
	public GUIStyle text;

	// Use this for initialization
	void Start () {
		AdmobAd.Instance().LoadInterstitialAd(true);
		AdmobAd.Instance().ShowBannerAd();
		// Fonts scale with screen width; a 1050-pixel-wide screen gives 1050 / 35 = 30.
		button.fontSize = Screen.width / 35; 
		text.fontSize = Screen.width/ 35;

		optoinsButton.fontSize = Screen.width/ 35;
		locked.fontSize = Screen.width/ 35;
		buyBox.fontSize = Screen.width/ 35;
		choiceLanguage = PlayerPrefs.GetInt("choiceLanguage");
		options = false;

		// indexCar has not been loaded from PlayerPrefs yet, so it is still 0 here and car 0 is
		// always stored as owned.
		if(indexCar == 0)
		{

			BuyCar = 1;

			PlayerPrefs.SetInt("BuyCar_" + indexCar,BuyCar );
		}
		}
	
	// Update is called once per frame
	void Update () {


		// Ownership is looked up with the index still in the field before indexCar is reloaded on
		// the next line.
		BuyCar = PlayerPrefs.GetInt("BuyCar_" + indexCar);
		indexCar = PlayerPrefs.GetInt("indexCar");
		coin = PlayerPrefs.GetInt("PlayerCoin");


		// Polls until a language is picked; after that the cached value stays fixed.
		if(choiceLanguage == 0)
		{

			choiceLanguage =  PlayerPrefs.GetInt("choiceLanguage");

		}
		// Every model is turned off first so that exactly one remains visible; indexCar must be a
		// valid index into Cars.
		for(int i = 0; i < Cars.Length; i++)
		{
		 
				
			Cars[i].SetActive(false);
			
		}
		Cars[indexCar].SetActive(true);
		
		// The back key on Android reports as Escape, so it quits the application from this screen.
		if(Input.GetKey(KeyCode.Escape)) 
		{
			Application.Quit();
		}

	}

	void OnGUI() {

		GUI.Box(new Rect(0,0,Screen.width ,Screen.height), string.Empty, garagFon);
		// The localized title appears only once a language has been chosen; language 0 is English
		// and 1 is Russian.
		if(PlayerPrefs.GetInt("choiceLanguage") == 1)
		{


			text.fontSize = Screen.width / 18;
			if(PlayerPrefs.GetInt("language") == 0)
			{
				text.normal.textColor = Color.white;
				GUI.Label (new Rect(Screen.width / 2.55f, Screen.height * 0.03f , 500, 200), "Vehicles", text );
			}
			else
			{
				text.normal.textColor = Color.white;
				GUI.Label (new Rect(Screen.width / 2.55f, Screen.height *0.03f, 500, 200), "Машины", text );
			}
		}

		// Later labels reuse the shared text style, so its size and color are reset before the
		// coin count is drawn.
		text.fontSize = Screen.width / 25;

		text.normal.textColor = Color.yellow;
		GUI.Label (new Rect(Screen.width * 0.08f, Screen.height * 0.04f, 500, 200), coin + string.Empty , text );
		
		// Invisible hotspot over the top-right corner of the background art; it opens the options
		// panel.
		if (GUI.Button(new Rect(Screen.width / 1.085f,Screen.height * 0.015f,Screen.width / 14,Screen.height / 8), string.Empty, clearButton  )) {
			click.Play();
			
			options = true;
		}

		// The panel needs both the options flag and a chosen language; Close only clears the flag.
		if(options && PlayerPrefs.GetInt("choiceLanguage") == 1)
		{

		
			GUI.Box(new Rect(Screen.width / 6,Screen.height / 5,Screen.width / 1.5f,Screen.height / 2), string.Empty, boxOptions);
			if (PlayerPrefs.GetInt("language") == 0) {
				
				// A stored sound value of 0 gives the ON label, and a click writes 1; the OFF
				// label writes 0 back.
				if (PlayerPrefs.GetInt("sound") == 0) {
					if (GUI.Button (new Rect (Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 10), "Sound - ON", optoinsButton)) {
						click.Play ();

						PlayerPrefs.SetInt ("sound", 1);
					}
				} else if (GUI.Button (new Rect (Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 10), "Sound - OFF", optoinsButton)) {
					click.Play ();

					PlayerPrefs.SetInt ("sound", 0);
				}
				// The button shows the current language, and clicking it switches to Russian by
				// storing 1.
				if (GUI.Button (new Rect (Screen.width / 4, Screen.height / 2.15f, Screen.width / 2, Screen.height / 10), "Language - English", optoinsButton )) {
					click.Play ();

					PlayerPrefs.SetInt ("language", 1);
				}
				
				if (GUI.Button (new Rect (Screen.width / 2.6f, Screen.height / 1.6f, Screen.width / 4, Screen.height / 9), "Close", button )) {
					click.Play ();

					options = false;
				}
			}
			else
			{
				if (GUI.Button (new Rect (Screen.width / 4, Screen.height / 2.15f, Screen.width / 2, Screen.height / 10), "Язык - Русский", optoinsButton )) {
					click.Play ();

					PlayerPrefs.SetInt ("language", 0);
				}
				if (PlayerPrefs.GetInt ("sound") == 0) {
					if (GUI.Button (new Rect (Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 10), "Звук - Вкл.", optoinsButton)) {
						click.Play ();
						
						PlayerPrefs.SetInt ("sound", 1);
					}
				} else if (GUI.Button (new Rect (Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 10), "Звук - Выкл.", optoinsButton)) {
					click.Play ();
					
					PlayerPrefs.SetInt ("sound", 0);
				}
				
				if (GUI.Button (new Rect (Screen.width / 2.6f, Screen.height / 1.6f, Screen.width / 4, Screen.height / 9), "Закрыть", button )) {
					click.Play ();
					
					options = false;
				}
			}
		}

		// Another invisible hotspot; it opens a share page with the escaped title and description.
		if (GUI.Button(new Rect(Screen.width / 1.18f,Screen.height * 0.015f ,Screen.width / 18, Screen.height / 8), string.Empty, clearButton  )) {
			click.Play();

			Application.OpenURL("http://vk.com/share.php?url=" + ApplicationLink + "&title=" + WWW.EscapeURL(Title) + "&description=" + WWW.EscapeURL(Description));
		}


		if (GUI.Button(new Rect(Screen.width / 1.283f,Screen.height * 0.015f ,Screen.width / 18, Screen.height / 8),string.Empty, clearButton  ) ) {

			click.Play();
			// Each query part is URL-escaped so spaces and punctuation in the tweet text survive;
			// the VK share link above escapes its title and description.
			Application.OpenURL(Address +
			       "?text=" + WWW.EscapeURL(textT) +
			       "&url=" + WWW.EscapeURL(url) +
			       "&lang=" + WWW.EscapeURL(lang));
			
		}

		if(PlayerPrefs.GetInt("choiceLanguage") == 1)
		{

			// GUI.Button is evaluated before the options check, so the arrow still draws and
			// consumes clicks while the panel is open, but does nothing. Navigation wraps: with 5
			// cars, Next from index 4 goes to 0.
			if (GUI.Button (new Rect (Screen.width/1.18f, Screen.height/2.3f, Screen.width / 8, Screen.height / 6),string.Empty, CarNext  ) && !options ) {
				click.Play ();
				if (indexCar < Cars.Length - 1) {
					indexCar++;		
				} else {
					indexCar = 0;
				}


				PlayerPrefs.SetInt("indexCar", indexCar);
			}
			// Back wraps the other way: with 5 cars, index 0 goes to 4.
			if (GUI.Button (new Rect (Screen.width * 0.025f, Screen.height/2.3f, Screen.width / 8, Screen.height / 6),string.Empty, CarBack ) && !options) {
				click.Play ();
				if (indexCar > 0) {
					indexCar--;
				} else {
					indexCar = Cars.Length - 1;
				}
				PlayerPrefs.SetInt("indexCar", indexCar);
			}
		}
		// Purchase UI is hidden while the options panel is open.
		if(!options)
		{
			if(PlayerPrefs.GetInt("language") == 0)
			{
				// Locked cars show their price and a Buy button that opens the confirmation.
				if(BuyCar == 0 && !BuyCarB) {
					GUI.Box(new Rect(Screen.width / 2.6f, Screen.height /3.5f, Screen.width / 4, Screen.height / 6), "Cost "+ priceCar[indexCar] + " coins",  locked);
					
					if(GUI.Button (new Rect (Screen.width/2.4f, Screen.height/1.5f, Screen.width/6, Screen.height /16), "Buy" , button))
					{
						click.Play();
						BuyCarB = true;
					}	
				}
				if(BuyCarB)
				{
					GUI.Box(new Rect(Screen.width/3.68f, Screen.height/3, Screen.width/2.2f, Screen.height/4), "Buy car for "+ priceCar[indexCar] + " coins?" , buyBox);
					
					
					// Yes has an effect only when the balance covers the price; otherwise the
					// click is ignored and the dialog stays open. For example, 500 coins and a
					// price of 300 leave 200 stored.
					if(GUI.Button(new Rect(Screen.width/3.25f ,Screen.height/1.6f,Screen.width/6,Screen.height/15), "Yes", button) && coin >= priceCar[indexCar])
					{
						click.Play();
						
						BuyCar = 1;
						PlayerPrefs.SetInt("BuyCar_" + indexCar,BuyCar );
						coin -= priceCar[indexCar];
						
						PlayerPrefs.SetInt("PlayerCoin", coin);
						BuyCarB = false;
						
					}
					// No just closes the dialog without changing the balance or ownership.
					if(GUI.Button(new Rect(Screen.width/1.9f ,Screen.height/1.6f,Screen.width/6,Screen.height/15) , "No", button))
					{
						click.Play();
						
						
						BuyCarB = false;
						
					}
				}

			}
			else
			{
				// Same purchase flow as above with Russian labels.
				if(BuyCar == 0 && !BuyCarB) {
					GUI.Box(new Rect(Screen.width / 2.6f, Screen.height /3.5f, Screen.width / 4, Screen.height / 6),"Стоимость "+ priceCar[indexCar] + " монет",  locked);
					
					if(GUI.Button (new Rect (Screen.width/2.4f, Screen.height/1.5f, Screen.width/6, Screen.height /16), "Купить" , button))
					{
						click.Play();
						BuyCarB = true;
					}	
				}
				if(BuyCarB)
				{
					GUI.Box(new Rect(Screen.width/3.68f, Screen.height/3, Screen.width/2.2f, Screen.height/4),"Купить за "+ priceCar[indexCar] + " монет?" , buyBox);
					
					
					if(GUI.Button(new Rect(Screen.width/3.25f ,Screen.height/1.6f,Screen.width/6,Screen.height/15), "Да", button) && coin >= priceCar[indexCar])
					{
						click.Play();
						
						BuyCar = 1;
						PlayerPrefs.SetInt("BuyCar_" + indexCar,BuyCar );
						coin -= priceCar[indexCar];
						
						PlayerPrefs.SetInt("PlayerCoin", coin);
						BuyCarB = false;
						
					}
					if(GUI.Button(new Rect(Screen.width/1.9f ,Screen.height/1.6f,Screen.width/6,Screen.height/15), "Нет", button))
					{
						click.Play();
						
						
						BuyCarB = false;
						
					}
				}
			}
		}


		
		if(PlayerPrefs.GetInt("choiceLanguage") == 1)
		{
			if(PlayerPrefs.GetInt("language") == 0)
			{
				// Continue loads the map selection only when the shown car is owned; on a locked
				// car the click does nothing.
				if(GUI.Button(new Rect(Screen.width /1.4f,Screen.height/1.2f,Screen.width/4,Screen.height /9), "Continue" , button) && BuyCar == 1)
				{
					click.Play();
					Application.LoadLevel("selectMap");
				}
				
				if (GUI.Button(new Rect(Screen.width*0.04f,Screen.height/1.2f,Screen.width/4,Screen.height /9), "More Games" , button)) {
					click.Play();
					
					Application.OpenURL("https://play.google.com/store/apps/developer?id=BrameVio");
				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width /1.4f,Screen.height/1.2f,Screen.width/4,Screen.height /9), "Продолжить" , button) && BuyCar == 1)
				{
					click.Play();
					Application.LoadLevel("selectMap");
				}
				
				if (GUI.Button(new Rect(Screen.width*0.04f,Screen.height/1.2f,Screen.width/4,Screen.height /9),  "Больше игр", button)) {
					click.Play();
					
					Application.OpenURL("https://play.google.com/store/apps/developer?id=BrameVio");
				}

			}
		}
		
		// Opens the store page held in the url constant.
		if (GUI.Button(new Rect(Screen.width/2.4f,Screen.height/1.12f,Screen.width/6,Screen.height /10),string.Empty, rating )) {
			click.Play();
			Application.OpenURL(url);
		}
		
		// First-run picker: either button stores the language and sets choiceLanguage to 1, which
		// hides this box and unlocks the rest of the menu.
		if(PlayerPrefs.GetInt("choiceLanguage") == 0)
		{
			GUI.Box(new Rect(Screen.width/3.68f, Screen.height/3, Screen.width/2.2f, Screen.height/3), string.Empty , buyBox);
			
			
			text.fontSize = Screen.width / 40;
			text.normal.textColor = Color.white;
			GUI.Label(new Rect(Screen.width/3.0f, Screen.height/2.9f, Screen.width/2.2f, Screen.height/3), "Language games(Язык игры)", text );
			if (GUI.Button(new Rect(Screen.width / 3,Screen.height/2.4f,Screen.width/3,Screen.height/10), "English" , optoinsButton)) {
				
				click.Play ();
				PlayerPrefs.SetInt("language", 0);
				PlayerPrefs.SetInt("choiceLanguage", 1);
			}
			
			if (GUI.Button(new Rect(Screen.width / 3,Screen.height/1.85f,Screen.width/3,Screen.height/10), "Русский" , optoinsButton)) {
				
				click.Play ();
				PlayerPrefs.SetInt("language", 1);
				PlayerPrefs.SetInt("choiceLanguage", 1);
			}
		}

	}
}
