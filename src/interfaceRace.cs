/*
 * Runs the in-race HUD and the end of a run for one track. Update reads saved progress from
 * PlayerPrefs each frame and adds up distance from CarControllerV2.distVec. It pays a coin bonus
 * when the distance passes the current target, tracks a nearby oil pickup, and ends the run after
 * five seconds with no fuel or no HP, saving the record. OnGUI draws from the fields Update
 * leaves: the top bar, the pause menu, the crash or out-of-gas messages, and after a further two
 * seconds the result panel. Pausing sets Time.timeScale to 0, which also freezes every timer
 * driven by Time.deltaTime.
 */
using UnityEngine;

public class interfaceRace : MonoBehaviour {

	public 	GUIStyle button;
	public 	GUIStyle result;
	public 	GUIStyle carHP;
	public  GUIStyle buttonRight;
	public  GUIStyle buttonLeft;
	public  GUIStyle buttonBreack;
	public  GUIStyle buttonGas;
	public  GUIStyle textDistanse;
	public  GUIStyle clearButton;
	public  GUIStyle poloskaFuel;
	public  GUIStyle topPanel;
	public  GUIStyle testButton;

	/// <summary>
	/// Public, so it can be set per scene in the Inspector; it picks the scene reloaded on restart
	/// ("track_" + level), forms the DisLvl key and adds to the coin bonus.
	/// </summary>
	public 	int level;

	int showingAdvertising;

	int	indexCar;
	int DisLvl;
	int indexMap;
	int PlayerCoin;

	float distansOil;
	float timerFinish;
	float	recordDistanse;
	float	timerDis = 3f;
	float timerCalculation;
	float levelDistanse;
	float distanse;
	float valueFuel;

	bool levelAdd;
	bool paused;
	bool calculation;

	/// <summary>
	/// Static, so it is shared across instances; Start clears it at the start of each race and
	/// Update sets it when the run ends.
	/// </summary>
	public static bool finish;
	public static int coinLevel;


	GameObject[] oil;
	GameObject targetOil;
	void  Start (){
		
		AdmobAd.Instance().LoadInterstitialAd(true);
		
		indexCar = PlayerPrefs.GetInt("indexCar");
		// The track being driven, also when upgrades.cs opened track_1 with no track chosen.
		indexMap = level;
		recordDistanse = PlayerPrefs.GetFloat("recordDistanse_"+indexMap+"_"+indexCar);
		// Font sizes follow screen width with integer division, e.g. 1920 pixels gives 64 here and
		// 54 for the distance text.
		button.fontSize = Screen.width/30;
		textDistanse.fontSize = Screen.width/35;
		levelAdd = false;
		paused = false;
		finish = false;
		calculation = false;
		timerCalculation = 5f;
		timerFinish = 2f;
		coinLevel = 0;
	
		timerDis = 3f;
		DisLvl = PlayerPrefs.GetInt("DisLvl"+level);

		// On a track never played, the stored level becomes 1; the field still holds 0 until
		// Update re-reads the key on the first frame.
		if (DisLvl == 0){
			PlayerPrefs.SetInt("DisLvl"+level,1);
		
		}

	}

	void  Update (){
		// Coins and DisLvl are re-read every frame, so the HUD and the target pick up the writes
		// made by the award below.
		PlayerCoin = PlayerPrefs.GetInt("PlayerCoin");
		DisLvl  =PlayerPrefs.GetInt("DisLvl"+level);
		// The target grows by 200 m per distance level: DisLvl 1 needs 200 m, DisLvl 2 needs 400
		// m.
		levelDistanse = DisLvl*2*100;
		oil = GameObject.FindGameObjectsWithTag("oil");
		// A pickup is searched for only while none is held; among those closer than 260 units, the
		// last one in the array wins. Once it is destroyed the null check passes again, and
		// distansOil goes back to 0, which hides its label in OnGUI.
		if (targetOil == null){
		distansOil = 0;
		for (int i =0; i < oil.Length;i++){
			if (Vector3.Distance(oil[i].transform.position,transform.position) < 260){
				targetOil = oil[i];
			}

		}
		}else{
		  	distansOil = Vector3.Distance(targetOil.transform.position,transform.position)/2.7f;
		
		}
		// Only forward motion counts, e.g. distVec 30 held for one second adds 10 m.
		if (CarControllerV2.distVec>0){
			distanse += Time.deltaTime * CarControllerV2.distVec/3;
		
		}

	// levelAdd blocks a second award while the banner shows. Example: level 2 at DisLvl 1 passing
	// 200 m gets (1+2)*10 = 30 coins, and the next target becomes 400 m.
	if (distanse > levelDistanse && !levelAdd){
		levelAdd = true;
		timerDis = 3;
		int coin = PlayerPrefs.GetInt("PlayerCoin");
		coin+= (DisLvl+level)*10;
		PlayerPrefs.SetInt("PlayerCoin",coin);
		// DisLvl is raised after the award, so the banner counts the amount paid from DisLvl-1.
		DisLvl++;
		PlayerPrefs.SetInt("DisLvl"+level,DisLvl);
	}

	if (levelAdd){
		timerDis -= Time.deltaTime;
		if (timerDis <= 0){
			levelAdd = false;
		}

		}


	// The fuel bar width scales with maxFuel; 50 fuel on a 1460-pixel screen gives 200 pixels.
	valueFuel = Screen.width/7.3f * (CarControllerV2.maxFuel/50);
	
	// The run ends only after five seconds in a row with no fuel or no HP; any frame where both
	// are back above zero resets the countdown to 5.
	if (CarControllerV2.maxFuel <=0 || CarControllerV2.carHP <= 0){
			timerCalculation-=Time.deltaTime;
			
		}else{
		 timerCalculation = 5;
		}
	
	// Nothing clamps timerCalculation, so while fuel or HP stay out it stays at or below zero and
	// calculation is set again on every frame.
	if (timerCalculation <= 0){
			calculation = true;
			finish = true;
		}
	
	if (calculation){
		// recordDistanse is not updated after saving, so the result panel still compares against
		// the old record when it decides whether to show the new-record label.
		if (distanse > recordDistanse){
			PlayerPrefs.SetFloat("recordDistanse_"+indexMap+"_"+indexCar, Mathf.Round(distanse));
			
		}
			
		AdmobAd.Instance().ShowBannerAd();
		calculation = false;
		}
	
	// timerFinish gives two seconds for the crash or out-of-gas message before the result panel
	// replaces the driving controls.
	if (finish){
		
		timerFinish -= Time.deltaTime;
		if (timerFinish <= 0){
			timerFinish = 0;
		}
		
	}
		
		
		// With the time scale at 0, Time.deltaTime is 0, so every timer above stops as well; only
		// the menu buttons in OnGUI set it back to 1.
		if (paused){
			Time.timeScale = 0;
		}
		


}


void  OnGUI (){
		
		
	// The top bar spans the full width and one eleventh of the height; the fuel bar, distance,
	// coin and record labels sit inside it.
	GUI.Box(new Rect(0,0,Screen.width,Screen.height/11),string.Empty,topPanel);
	
	GUI.Box(new Rect(Screen.width*0.059f,Screen.height*0.0255f,valueFuel,Screen.height/31),string.Empty,poloskaFuel);	
	
	textDistanse.fontSize = Screen.width/35;
	textDistanse.normal.textColor = Color.white;
	// Shows the rounded distance over the current target, e.g. 137m/200m.
	GUI.Label(new Rect(Screen.width/3.7f,Screen.height*0.017f,150,30),Mathf.Round(distanse) + "m/" + levelDistanse + "m",textDistanse);	
	
	
	textDistanse.normal.textColor = Color.yellow;
	GUI.Label(new Rect(Screen.width/1.9f,Screen.height*0.017f,150,30),PlayerCoin + "",textDistanse);
	
	textDistanse.normal.textColor = Color.green;
	GUI.Label(new Rect(Screen.width/1.3f,Screen.height*0.017f,150,30),recordDistanse + "m",textDistanse);
	
	GUI.Box(new Rect(Screen.width/2.5f,Screen.height/1.25f,Screen.width/5,Screen.height/6.5f),string.Empty,carHP);
	
	if (distansOil != 0){
	textDistanse.fontSize = Screen.width/45;
	textDistanse.normal.textColor = Color.white;
	GUI.Label(new Rect(Screen.width/9,Screen.height*0.018f,150,30),Mathf.Round(distansOil)+"m",textDistanse);
		
	}	
	
	// This invisible top-right button pauses only while the run is live, so no pause menu opens
	// once fuel or HP has run out.
	if (GUI.Button(new Rect(Screen.width/1.06f,0,Screen.width/18,Screen.height/10),string.Empty,clearButton)){
		
		
		if (!finish){
			
			if (CarControllerV2.maxFuel > 0 && CarControllerV2.carHP > 0){
				
				AdmobAd.Instance().ShowBannerAd();
				paused = true;
				
			}
			
		}
		
		
	}
	
	// Each menu choice restores the time scale first, because Time.timeScale carries over into a
	// newly loaded scene, which would otherwise start frozen.
	if (paused){
	if (PlayerPrefs.GetInt("language") == 0){
		if (GUI.Button( new Rect(Screen.width/2.68f,Screen.height/6,Screen.width/4,Screen.height/10),"Resume",button)){

				Time.timeScale = 1;
				AdmobAd.Instance().ShowInterstitialAd();
				AdmobAd.Instance().DisableAd();
				paused = false;

		}
		if (GUI.Button( new Rect(Screen.width/2.68f,Screen.height/3.3f,Screen.width/4,Screen.height/10),"Restart",button)){
				
				Time.timeScale = 1;
				paused = false;
				AdmobAd.Instance().ShowInterstitialAd();
				AdmobAd.Instance().DisableAd();
				Application.LoadLevel("track_" + level);
			
		}
		if (GUI.Button( new Rect(Screen.width/2.68f,Screen.height/2.25f,Screen.width/4,Screen.height/10),"Upgrades",button)){
				
				Time.timeScale = 1;
				paused = false;
				AdmobAd.Instance().ShowInterstitialAd();
				Application.LoadLevel("upgrades");
			
		}
		if (GUI.Button( new Rect(Screen.width/2.68f,Screen.height/1.7f,Screen.width/4,Screen.height/10),"More games",button)){
				
				Time.timeScale = 1;
				paused = false;
				Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper");
			
		}
	}else{
			
		// The same menu is shown for any non-zero language setting, with localized labels.
		if (GUI.Button( new Rect(Screen.width/2.68f,Screen.height/6,Screen.width/4,Screen.height/10),"Продолжить",button)){

				Time.timeScale = 1;
				AdmobAd.Instance().ShowInterstitialAd();
				AdmobAd.Instance().DisableAd();
				paused = false;

			}
		if (GUI.Button( new Rect(Screen.width/2.68f,Screen.height/3.3f,Screen.width/4,Screen.height/10),"Заново",button)){
				
				Time.timeScale = 1;
				AdmobAd.Instance().ShowInterstitialAd();
				AdmobAd.Instance().DisableAd();
				paused = false;
				Application.LoadLevel("track_" + level);
			
			}
		if (GUI.Button( new Rect(Screen.width/2.68f,Screen.height/2.25f,Screen.width/4,Screen.height/10),"Прокачка",button)){
				
				Time.timeScale = 1;
				AdmobAd.Instance().ShowInterstitialAd();
				paused = false;
				Application.LoadLevel("upgrades");
			
			}
		if (GUI.Button( new Rect(Screen.width/2.68f,Screen.height/1.7f,Screen.width/4,Screen.height/10),"Больше игр",button)){
				
				Time.timeScale = 1;
				paused = false;
				Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper");
			
			}	
		}
	}
	
	if (PlayerPrefs.GetInt("language") == 0){
	// Out of gas is told apart from a crash by HP still being above zero after the countdown ends;
	// the crash message shows as soon as HP is zero, during the countdown too.
	if (timerCalculation <= 0 && CarControllerV2.carHP > 0 && timerFinish > 0){
		
		textDistanse.fontSize = Screen.width/20;
		textDistanse.normal.textColor = Color.yellow;
		GUI.Label(new Rect(Screen.width/2.8f,Screen.height/3,150,30),"Ran out of gas!",textDistanse);
		
		}
	
	if (CarControllerV2.carHP <= 0 && timerFinish > 0){
	
		textDistanse.fontSize = Screen.width/20;
		textDistanse.normal.textColor = Color.yellow;
		GUI.Label(new Rect(Screen.width/2.5f,Screen.height/3,150,30),"Crashed!",textDistanse);
		
		
		}
	
	if(levelAdd){
	textDistanse.fontSize = Screen.width/25;
	textDistanse.normal.textColor = Color.white;
	GUI.Label(new Rect(Screen.width/2.5f,Screen.height/6,150,30),"Bonus for distance "+ (DisLvl-1+level)*10 + " coins!",textDistanse);
		
		}
	}else{
	if (timerCalculation <= 0 && CarControllerV2.carHP > 0 && timerFinish > 0){
		
		textDistanse.fontSize = Screen.width/20;
		textDistanse.normal.textColor = Color.yellow;
		GUI.Label(new Rect(Screen.width/3.5f,Screen.height/3,150,30),"Бензин закончился!",textDistanse);
		
		}
	
	if (CarControllerV2.carHP <= 0 && timerFinish > 0){
	
		textDistanse.fontSize = Screen.width/20;
		textDistanse.normal.textColor = Color.yellow;
		GUI.Label(new Rect(Screen.width/2.5f,Screen.height/3,150,30),"Разбился!",textDistanse);
		
		
		}
	
	if(levelAdd){
	textDistanse.fontSize = Screen.width/25;
	textDistanse.normal.textColor = Color.white;
	GUI.Label(new Rect(Screen.width/2.5f,Screen.height/6,150,30),"Бонус за дистанцию "+ (DisLvl-1+level)*10 + " монет!",textDistanse);
		
		}
	
	}
	// The result panel appears once the finish timer has run down; coinLevel is read from the
	// static field that Start resets for each race.
	if (timerFinish <= 0){
		
		if (PlayerPrefs.GetInt("language") == 0){
			
		GUI.Box(new Rect(0,Screen.height/5,Screen.width,Screen.height/2),string.Empty,result);
		textDistanse.fontSize = Screen.width/20;
	textDistanse.normal.textColor = Color.yellow;
	GUI.Label(new Rect(Screen.width/2.45f,Screen.height/2.5f,300,150),"Coins: " + coinLevel,textDistanse);
	textDistanse.normal.textColor = Color.white;
	GUI.Label(new Rect(Screen.width/2.85f,Screen.height/2,300,150),"Distanse: " + Mathf.Round(distanse),textDistanse);

	if (distanse > recordDistanse){
		textDistanse.fontSize = Screen.width/30;
		textDistanse.normal.textColor = Color.red;
		GUI.Label(new Rect(Screen.width/2.5f,Screen.height/1.63f,300,150),"NEW RECORD!",textDistanse);
		
		}
	
		if (GUI.Button(new Rect(Screen.width/1.56f,Screen.height/1.4f,Screen.width/4,Screen.height/10),"UPGRADES",button)){
		
		Application.LoadLevel("upgrades");
		AdmobAd.Instance().ShowInterstitialAd();
		
		}
		if (GUI.Button(new Rect(Screen.width/8,Screen.height/1.4f,Screen.width/4,Screen.height/10),"RESTART",button)){
		
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().DisableAd();
		Application.LoadLevel("track_" + level);
		
	}
		
		}else{
			GUI.Box(new Rect(0,Screen.height/5,Screen.width,Screen.height/2),string.Empty,result);
			textDistanse.fontSize = Screen.width/20;
		textDistanse.normal.textColor = Color.yellow;
		GUI.Label(new Rect(Screen.width/2.45f,Screen.height/2.5f,300,150),"Монеты: " + coinLevel,textDistanse);
		textDistanse.normal.textColor = Color.white;
		GUI.Label(new Rect(Screen.width/2.85f,Screen.height/2,300,150),"Дистанция: " + Mathf.Round(distanse),textDistanse);

		if (distanse > recordDistanse){
			textDistanse.fontSize = Screen.width/30;
			textDistanse.normal.textColor = Color.red;
			GUI.Label(new Rect(Screen.width/2.5f,Screen.height/1.63f,300,150),"НОВЫЙ РЕКОРД!",textDistanse);
			
			}
		
			if (GUI.Button(new Rect(Screen.width/1.56f,Screen.height/1.4f,Screen.width/4,Screen.height/10),"Прокачка",button)){
			
			Application.LoadLevel("upgrades");
			AdmobAd.Instance().ShowInterstitialAd();
			
			}
			if (GUI.Button(new Rect(Screen.width/8,Screen.height/1.4f,Screen.width/4,Screen.height/10),"Заново",button)){
			
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().DisableAd();
			Application.LoadLevel("track_" + level);
			
			}
			
			
			
			}


}

// The driving controls are drawn only as boxes, not buttons, and disappear when the result panel
// takes over.
if (timerFinish > 0){
	GUI.Box(new Rect(Screen.width/1.15f,Screen.height/1.5f,Screen.width/9,Screen.height/3.5f),string.Empty,buttonGas);
	GUI.Box(new Rect(Screen.width/1.5f,Screen.height/1.3f,Screen.width/5.5f,Screen.height/6),string.Empty,buttonBreack);
	GUI.Box(new Rect(Screen.width*0.04f,Screen.height/1.5f,Screen.width/9,Screen.height/6),string.Empty,buttonLeft);
	GUI.Box(new Rect(Screen.width*0.2f,Screen.height/1.3f,Screen.width/9,Screen.height/6),string.Empty,buttonRight);

		
	}

}
}
