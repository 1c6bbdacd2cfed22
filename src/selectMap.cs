/*
 * Draws a track-selection screen with immediate-mode GUI and keeps its state in PlayerPrefs. Start
 * scales the fonts and reads the chosen car once, Update re-reads the coin balance every frame,
 * and OnGUI draws the whole screen on each GUI event. OnGUI branches on the language key (0 gives
 * English, any other value Russian) and draws the same layout in both: a settings panel, two share
 * buttons, three track buttons showing per-car records, a purchase dialog for locked tracks, and
 * buttons that load other scenes. The options, BuyMapB and loading flags last across OnGUI calls
 * and decide which of these parts appear.
 */
using UnityEngine;

public class selectMap : MonoBehaviour
{
    /// <summary>
    /// Parts of the second share button's query; each is escaped before it is joined.
    /// </summary>
    private const string Address = "http://twitter.com/intent/tweet";
    private const string textT = "Reaches the top of the machines, starting with an old retro Bigfoot to the powerful monster.";
    private const string url = "https://play.google.com/store/apps/details?id=com.BrameVio.RevolutionHillClimb";
    private const string lang = "en";
    /// <summary>
    /// Indexed by track number, so the locked labels read entries 2 and 3 and the dialog reads the
    /// entry for bayIndexMap; it needs at least four elements.
    /// </summary>
    public int[] priceMap;
    public AudioSource click;
    /// <summary>
    /// bayIndexMap is the track the purchase dialog is for (2 or 3), used both as the priceMap
    /// index and as the suffix of the BuyMap_ key; coin is a copy of PlayerCoin.
    /// </summary>
    private int indexCar, bayIndexMap, coin, indexMap;
    /// <summary>
    /// BuyMapB is true while the purchase dialog is open and hides the track buttons; loading is
    /// true once a track is picked; options is true while the settings panel is open and hides the
    /// whole track section.
    /// </summary>
    private bool BuyMapB, loading, options;

    public GUIStyle map_1, map_2, map_3;
    public GUIStyle buyBox;
    public GUIStyle fon, optoinsButton, boxOptions;
    public GUIStyle button, clearButton, text;
    /// <summary>
    /// Joined into the first share link as it is, while Title and Description are escaped.
    /// </summary>
    private string ApplicationLink = "https://play.google.com/store/apps/details?id=com.BrameVio.RevolutionHillClimb";
    private string Title = "Revolution Hill Climb 3d";
    private string Description = "Reaches the top of the machines, starting with an old retro Bigfoot to the powerful monster.";

    /// <summary>
    /// Font sizes use integer division of the screen width, e.g. 1050 px wide gives 1050 / 35 = 30.
    /// </summary>
    void Start()
    {
        // Loads an interstitial here so the Vehicles button can show it later.
        AdmobAd.Instance().LoadInterstitialAd(true);
        AdmobAd.Instance().ShowBannerAd();
        map_1.fontSize = Screen.width / 35;
        map_2.fontSize = Screen.width / 35;
        map_3.fontSize = Screen.width / 35;
        button.fontSize = Screen.width / 35;
        text.fontSize = Screen.width / 35;
        optoinsButton.fontSize = Screen.width / 35;
        buyBox.fontSize = Screen.width / 35;
        // Read once, so the record keys below use the car chosen before this scene loaded; a
        // missing key gives 0.
        indexCar = PlayerPrefs.GetInt("indexCar");
        loading = false;
        options = false;
    }

    /// <summary>
    /// Re-read every frame, so a balance stored elsewhere shows on the next frame.
    /// </summary>
    void Update()
    {
        coin = PlayerPrefs.GetInt("PlayerCoin");
    }

    /// <summary>
    /// Unity may call this several times per frame, once for each GUI event; GUI.Button returns
    /// true only during the event of the click, so each branch below runs once per click.
    /// </summary>
    void OnGUI()
    {
        GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, fon);

        // The text style is shared by the title, coin count, cost labels and loading label, and
        // GUIStyle changes persist, so its size and colour are set again before each use.
        text.fontSize = Screen.width / 18;
        if (PlayerPrefs.GetInt("language") == 0)
        {
            text.normal.textColor = Color.white;
            GUI.Label(new Rect(Screen.width / 2.3f, Screen.height * 0.03f, 500, 200), "Track", text);
        }
        else
        {
            text.normal.textColor = Color.white;
            GUI.Label(new Rect(Screen.width / 2.43f, Screen.height * 0.03f, 500, 200), "Трассы", text);
        }

        text.fontSize = Screen.width / 25;
        text.normal.textColor = Color.yellow;
        // Adding an empty string turns the int into the label text.
        GUI.Label(new Rect(Screen.width * 0.08f, Screen.height * 0.04f, 500, 200), coin + "", text);

        // Settings button at the top right; it only opens the panel, and only the Close buttons
        // reset the flag.
        if (GUI.Button(new Rect(Screen.width / 1.085f, Screen.height * 0.015f, Screen.width / 14, Screen.height / 8), string.Empty, clearButton))
        {
            click.Play();
            options = true;
        }

        // Drawn before the track section, which is skipped while the flag is set, so no track
        // button lies under the panel.
        if (options)
        {
            GUI.Box(new Rect(Screen.width / 6, Screen.height / 5, Screen.width / 1.5f, Screen.height / 2), string.Empty, boxOptions);
            if (PlayerPrefs.GetInt("language") == 0)
            {
                // A stored 0 means sound is on; the click stores 1, so the OFF label is drawn from
                // the next pass on.
                if (PlayerPrefs.GetInt("sound") == 0)
                {
                    if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 10), "Sound - ON", optoinsButton))
                    {
                        click.Play();
                        PlayerPrefs.SetInt("sound", 1);
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 10), "Sound - OFF", optoinsButton))
                    {
                        click.Play();
                        PlayerPrefs.SetInt("sound", 0);
                    }
                }

                // Stores 1 (Russian); the bottom buttons re-read the key later in this same pass
                // and switch at once, the panel on the next pass.
                if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2.15f, Screen.width / 2, Screen.height / 10), "Language - English", optoinsButton))
                {
                    click.Play();
                    PlayerPrefs.SetInt("language", 1);
                }

                if (GUI.Button(new Rect(Screen.width / 2.6f, Screen.height / 1.6f, Screen.width / 4, Screen.height / 9), "Close", button))
                {
                    click.Play();
                    options = false;
                }
            }
            else
            {
                // Same rectangles as the English panel, only drawn in another order, so the layout
                // matches.
                if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 2.15f, Screen.width / 2, Screen.height / 10), "Язык - Русский", optoinsButton))
                {
                    click.Play();
                    PlayerPrefs.SetInt("language", 0);
                }

                if (PlayerPrefs.GetInt("sound") == 0)
                {
                    if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 10), "Звук - Вкл.", optoinsButton))
                    {
                        click.Play();
                        PlayerPrefs.SetInt("sound", 1);
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 10), "Звук - Выкл.", optoinsButton))
                    {
                        click.Play();
                        PlayerPrefs.SetInt("sound", 0);
                    }
                }


                if (GUI.Button(new Rect(Screen.width / 2.6f, Screen.height / 1.6f, Screen.width / 4, Screen.height / 9), "Закрыть", button))
                {
                    click.Play();
                    options = false;
                }
            }
        }

        // Share button: title and description are URL-escaped, as they hold spaces and punctuation.
        if (GUI.Button(new Rect(Screen.width / 1.18f, Screen.height * 0.015f, Screen.width / 18, Screen.height / 8), string.Empty, clearButton))
        {
            click.Play();
            Application.OpenURL("http://vk.com/share.php?url=" + ApplicationLink + "&title=" + WWW.EscapeURL(Title) + "&description=" + WWW.EscapeURL(Description));

        }
        if (GUI.Button(new Rect(Screen.width / 1.283f, Screen.height * 0.015f, Screen.width / 18, Screen.height / 8), string.Empty, clearButton))
        {
            click.Play();
            // Builds the query of the second share link from the constants, each escaped.
            Application.OpenURL(Address + "?text=" + WWW.EscapeURL(textT) + "&url=" + WWW.EscapeURL(url) + "&lang=" + WWW.EscapeURL(lang));
        }
        #region Карты
        // While the settings panel is open none of the track buttons or the dialog are drawn or
        // clickable.
        if (!options)
        {

            if (PlayerPrefs.GetInt("language") == 0)
            {
                // Track buttons are drawn only when no purchase dialog is open.
                if (!BuyMapB)
                {
                    map_1.fontSize = Screen.width / 35;
                    map_1.normal.textColor = Color.white;
                    map_1.alignment = TextAnchor.LowerRight;
                    // Record key is recordDistanse_<track>_<car>, e.g. track 1 with car 2 reads
                    // recordDistanse_1_2; a missing key gives 0, shown as Best 0 m.
                    if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height / 3, Screen.width / 3.2f, Screen.height / 3), "Best " + PlayerPrefs.GetFloat("recordDistanse_1_" + indexCar) + " m.", map_1))
                    {
                        click.Play();
                        // The chosen track index is stored before the scene load so the track
                        // scene can read it, and the ad is turned off first.
                        PlayerPrefs.SetInt("indexMap", 1);
                        AdmobAd.Instance().DisableAd();
                        loading = true;
                        Application.LoadLevel("track_1");
                    }
                    //map_2
                    if (PlayerPrefs.GetInt("BuyMap_2") == 1)
                    {
                        map_2.fontSize = Screen.width / 35;
                        map_2.normal.textColor = Color.white;
                        map_2.alignment = TextAnchor.LowerRight;
                        if (GUI.Button(new Rect(Screen.width / 2.915f, Screen.height / 3, Screen.width / 3.2f, Screen.height / 3), "Best " + PlayerPrefs.GetFloat("recordDistanse_2_" + indexCar) + " m.", map_2))
                        {
                            click.Play();
                            PlayerPrefs.SetInt("indexMap", 2);
                            AdmobAd.Instance().DisableAd();
                            loading = true;
                            Application.LoadLevel("track_2");
                        }
                    }
                    else
                    {
                        // The style is changed in both branches each pass, because the unlocked
                        // branch's settings would otherwise carry over from the last pass.
                        map_2.fontSize = Screen.width / 20;
                        map_2.normal.textColor = Color.red;
                        map_2.alignment = TextAnchor.MiddleCenter;
                        if (GUI.Button(new Rect(Screen.width / 2.915f, Screen.height / 3, Screen.width / 3.2f, Screen.height / 3), "Locked", map_2))
                        {
                            click.Play();
                            // Records which track the dialog is for and opens it; the track
                            // buttons vanish from the next pass.
                            bayIndexMap = 2;
                            BuyMapB = true;
                        }
                        // Uses the text size of width / 25 set for the coin label.
                        GUI.Label(new Rect(Screen.width / 2.75f, Screen.height / 1.73f, 150, 50), "Cost " + priceMap[2] + " coins", text);
                    }

                    //map_3
                    if (PlayerPrefs.GetInt("BuyMap_3") == 1)
                    {
                        map_3.fontSize = Screen.width / 35;
                        map_3.normal.textColor = Color.white;
                        map_3.alignment = TextAnchor.LowerRight;
                        if (GUI.Button(new Rect(Screen.width / 1.5f, Screen.height / 3, Screen.width / 3.2f, Screen.height / 3), "Best " + PlayerPrefs.GetFloat("recordDistanse_3_" + indexCar) + " m.", map_3))
                        {
                            click.Play();
                            PlayerPrefs.SetInt("indexMap", 3);
                            AdmobAd.Instance().DisableAd();
                            loading = true;
                            Application.LoadLevel("track_3");
                        }
                    }
                    else
                    {
                        map_3.fontSize = Screen.width / 20;
                        map_3.normal.textColor = Color.red;
                        map_3.alignment = TextAnchor.MiddleCenter;
                        if (GUI.Button(new Rect(Screen.width / 1.5f, Screen.height / 3, Screen.width / 3.2f, Screen.height / 3), "Locked", map_3))
                        {
                            click.Play();
                            bayIndexMap = 3;
                            BuyMapB = true;
                        }
                        GUI.Label(new Rect(Screen.width / 1.455f, Screen.height / 1.73f, 150, 50), "Cost " + priceMap[3] + " coins", text);
                    }

                }

                // Checked after the buttons, so the click that sets BuyMapB also draws the dialog
                // in the same pass.
                if (BuyMapB)
                {
                    GUI.Box(new Rect(Screen.width / 3.68f, Screen.height / 3, Screen.width / 2.2f, Screen.height / 4), "Unlock for " + priceMap[bayIndexMap] + " coins?", buyBox);
                    if (GUI.Button(new Rect(Screen.width / 3.25f, Screen.height / 1.6f, Screen.width / 6, Screen.height / 15), "Yes", button))
                    {
                        // With too few coins the click does nothing and the dialog stays open;
                        // e.g. 500 coins and a price of 300 leave 200 and set BuyMap_3 to 1.
                        if (coin >= priceMap[bayIndexMap])
                        {
                            click.Play();
                            PlayerPrefs.SetInt("BuyMap_" + bayIndexMap, 1);
                            // The new balance is written back to PlayerPrefs at once, where Update
                            // will read it.
                            coin -= priceMap[bayIndexMap];
                            PlayerPrefs.SetInt("PlayerCoin", coin);
                            BuyMapB = false;
                        }
                    }


                    // Closes the dialog with no change to coins or ownership.
                    if (GUI.Button(new Rect(Screen.width / 1.9f, Screen.height / 1.6f, Screen.width / 6, Screen.height / 15), "No", button))
                    {
                        click.Play();
                        BuyMapB = false;
                    }
                }

                // Set only by a track button in an earlier pass, so the label shows from the pass
                // after the click.
                if (loading)
                {
                    text.fontSize = Screen.width / 20;
                    GUI.Label(new Rect(Screen.width / 2.6f, Screen.height / 1.4f, 500, 300), "Loading...", text);
                }
            }
            else
            {
                // Mirrors the English branch; locked tracks here use a font of width / 25 and the
                // cost labels a smaller size and a slightly lower position.
                if (!BuyMapB)
                {
                    //map_1
                    map_1.fontSize = Screen.width / 35;
                    map_1.normal.textColor = Color.white;
                    map_1.alignment = TextAnchor.LowerRight;
                    if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height / 3, Screen.width / 3.2f, Screen.height / 3), "Лучший " + PlayerPrefs.GetFloat("recordDistanse_1_" + indexCar) + " м.", map_1))
                    {
                        click.Play();
                        PlayerPrefs.SetInt("indexMap", 1);
                        AdmobAd.Instance().DisableAd();
                        loading = true;
                        Application.LoadLevel("track_1");
                    }
                    //map_2
                    if (PlayerPrefs.GetInt("BuyMap_2") == 1)
                    {
                        map_2.fontSize = Screen.width / 35;
                        map_2.normal.textColor = Color.white;
                        map_2.alignment = TextAnchor.LowerRight;
                        if (GUI.Button(new Rect(Screen.width / 2.915f, Screen.height / 3, Screen.width / 3.2f, Screen.height / 3), "Лучший " + PlayerPrefs.GetFloat("recordDistanse_2_" + indexCar) + " м.", map_2))
                        {
                            click.Play();
                            PlayerPrefs.SetInt("indexMap", 2);
                            AdmobAd.Instance().DisableAd();
                            loading = true;
                            Application.LoadLevel("track_2");
                        }
                    }
                    else
                    {
                        map_2.fontSize = Screen.width / 25;
                        map_2.normal.textColor = Color.red;
                        map_2.alignment = TextAnchor.MiddleCenter;
                        if (GUI.Button(new Rect(Screen.width / 2.915f, Screen.height / 3, Screen.width / 3.2f, Screen.height / 3), "Заблокировано", map_2))
                        {
                            click.Play();
                            bayIndexMap = 2;
                            BuyMapB = true;
                        }
                        // Changes the shared text style, so the loading label below sets its own
                        // size again.
                        text.fontSize = Screen.width / 37;
                        GUI.Label(new Rect(Screen.width / 2.75f, Screen.height / 1.7f, 150, 50), "Стоимость " + priceMap[2] + " монет", text);
                    }

                    //map_3
                    if (PlayerPrefs.GetInt("BuyMap_3") == 1)
                    {
                        map_3.fontSize = Screen.width / 35;
                        map_3.normal.textColor = Color.white;
                        map_3.alignment = TextAnchor.LowerRight;
                        if (GUI.Button(new Rect(Screen.width / 1.5f, Screen.height / 3, Screen.width / 3.2f, Screen.height / 3), "Лучший " + PlayerPrefs.GetFloat("recordDistanse_3_" + indexCar) + " м.", map_3))
                        {
                            click.Play();
                            PlayerPrefs.SetInt("indexMap", 3);
                            AdmobAd.Instance().DisableAd();
                            loading = true;
                            Application.LoadLevel("track_3");
                        }
                    }
                    else
                    {
                        map_3.fontSize = Screen.width / 25;
                        map_3.normal.textColor = Color.red;
                        map_3.alignment = TextAnchor.MiddleCenter;
                        if (GUI.Button(new Rect(Screen.width / 1.5f, Screen.height / 3, Screen.width / 3.2f, Screen.height / 3), "Заблокировано", map_3))
                        {
                            click.Play();
                            bayIndexMap = 3;
                            BuyMapB = true;
                        }
                        text.fontSize = Screen.width / 37;
                        GUI.Label(new Rect(Screen.width / 1.455f, Screen.height / 1.7f, 150, 50), "Стоимость " + priceMap[3] + " монет", text);
                    }

                }

                if (BuyMapB)
                {
                    GUI.Box(new Rect(Screen.width / 3.68f, Screen.height / 3, Screen.width / 2.2f, Screen.height / 4), "Разблокировать за " + priceMap[bayIndexMap] + " монет?", buyBox);
                    if (GUI.Button(new Rect(Screen.width / 3.25f, Screen.height / 1.6f, Screen.width / 6, Screen.height / 15), "Да", button))
                    {
                        if (coin >= priceMap[bayIndexMap])
                        {
                            click.Play();
                            PlayerPrefs.SetInt("BuyMap_" + bayIndexMap, 1);
                            coin -= priceMap[bayIndexMap];
                            PlayerPrefs.SetInt("PlayerCoin", coin);
                            BuyMapB = false;
                        }
                    }


                    if (GUI.Button(new Rect(Screen.width / 1.9f, Screen.height / 1.6f, Screen.width / 6, Screen.height / 15), "Нет", button))
                    {
                        click.Play();
                        BuyMapB = false;
                    }
                }

                if (loading)
                {
                    text.fontSize = Screen.width / 20;
                    GUI.Label(new Rect(Screen.width / 2.6f, Screen.height / 1.4f, 500, 300), "Загрузка...", text);
                }
            }

        }
        #endregion

        #region text
        // Drawn whatever the panel or dialog flags are, so both navigation buttons stay clickable
        // over them.
        if (PlayerPrefs.GetInt("language") == 0)
        {

            if (GUI.Button(new Rect(Screen.width / 1.4f, Screen.height / 1.2f, Screen.width / 4, Screen.height / 9), "Upgrades", button))
            {
                click.Play();
                Application.LoadLevel("upgrades");
            }
            if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height / 1.2f, Screen.width / 4, Screen.height / 9), "Vehicles", button))
            {
                click.Play();
                // Only this button shows the interstitial loaded in Start, before the vehicle
                // scene loads.
                AdmobAd.Instance().ShowInterstitialAd();
                Application.LoadLevel("garag");
            }
        }
        else
        {
            if (GUI.Button(new Rect(Screen.width / 1.4f, Screen.height / 1.2f, Screen.width / 4, Screen.height / 9), "Прокачка", button))
            {
                click.Play();
                Application.LoadLevel("upgrades");
            }
            if (GUI.Button(new Rect(Screen.width * 0.04f, Screen.height / 1.2f, Screen.width / 4, Screen.height / 9), "Транспорт", button))
            {
                click.Play();
                AdmobAd.Instance().ShowInterstitialAd();
                Application.LoadLevel("garag");
            }
        }
        #endregion
    }
}
