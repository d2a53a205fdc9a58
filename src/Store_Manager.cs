/*
 * Runs the plane store and the two saved balances, cash and life, keeping both in PlayerPrefs and
 * copying them onto Text labels. Awake loads ownership flags and seeds default balances and a
 * timestamp; Start then grants time-based life bonuses and shows plane 0. The static plane_number
 * is the selection: the click, Next and Previous handlers change it and call plane_selection,
 * which shows that plane's model, price state and specs. Purchases deduct the cached cash and save
 * ownership flags, while ad rewards and bundles add cash or life through Update_Cash and
 * Update_Life.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Store_Manager : MonoBehaviour
{

    /// <summary>
    /// Plane models indexed by plane_number; the selection code shows the chosen one and hides the
    /// rest through deactive_players.
    /// </summary>
    public GameObject[] players;

    /// <summary>
    /// Static so other scripts can read the choice; Awake resets it to 0 on every store load, so
    /// Start always opens on plane 0.
    /// </summary>
    public static int plane_number = 0;

    public GameObject level;

    /// <summary>
    /// Specification panels for planes 0 to 3; plane_acessaries shows the one matching the index
    /// and hides the other three, and leaves all four unchanged for other indexes.
    /// </summary>
    public GameObject[] plane_specifications;

    public GameObject ad_life_dialogue;

    public GameObject store_dialogue;

    public GameObject select_to_level;

    public Text plane_Price;

    /// <summary>
    /// Index 0 is only displayed, since plane 0 counts as owned and buy_plane does nothing for it.
    /// </summary>
    public int[] prices_Val;

    /// <summary>
    /// Flags loaded from the plane_1 to plane_6 keys, 1 meaning owned; slot 0 is never loaded and
    /// stays 0, and plane 0 is treated as owned wherever ownership is checked.
    /// </summary>
    private int[] owned_Plane = new int[7];

    public GameObject owned;

    public GameObject price_container;

    public Text[] cash_Menu;

    /// <summary>
    /// Cached copy of the p_Cash key; Update reloads it every frame, so any change saved to that
    /// key reaches buy_plane and the cash labels.
    /// </summary>
    private int cash;

    public GameObject alert_cash;

    public GameObject cash_not_enough;

    public Text life_cash_menu;

    public Text life_cash_Store;

    public Text life_cash_Levels;

    public GameObject inapp_cash_dialogue;

    public static Store_Manager instance;


    /// <summary>
    /// 30000 is saved as the first life balance when no health_Index key exists; after that Awake
    /// replaces it with the saved value.
    /// </summary>
    private int health_val = 30000;

    public GameObject next;

    public GameObject previous;


    void Awake()
    {
        instance = this;

        plane_number = 0;
        // Writes ownership for planes 1 to 4 into PlayerPrefs before the flags are read back, so
        // it stays in effect after the inspector flag is turned off.
        if (buy_All_plane)
        {
            PlayerPrefs.SetInt("plane_1", 1);
            PlayerPrefs.SetInt("plane_2", 1);
            PlayerPrefs.SetInt("plane_3", 1);
            PlayerPrefs.SetInt("plane_4", 1);
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so planes never bought read as not
        // owned.
        owned_Plane[1] = PlayerPrefs.GetInt("plane_1");
        owned_Plane[2] = PlayerPrefs.GetInt("plane_2");
        owned_Plane[3] = PlayerPrefs.GetInt("plane_3");
        owned_Plane[4] = PlayerPrefs.GetInt("plane_4");
        owned_Plane[5] = PlayerPrefs.GetInt("plane_5");
        owned_Plane[6] = PlayerPrefs.GetInt("plane_6");

        if (!PlayerPrefs.HasKey("health_Index"))
        {
            PlayerPrefs.SetInt("health_Index", health_val);
        }
        if (!PlayerPrefs.HasKey("p_Cash"))
        {
            PlayerPrefs.SetInt("p_Cash", 10000);
        }
        // Always true by now because of the seeding above, so health_val always comes from the
        // saved key.
        if (PlayerPrefs.HasKey("health_Index"))
        {
            health_val = PlayerPrefs.GetInt("health_Index");
        }
        // On a first run the current time becomes the bonus reference; Start then parses it back
        // and finds almost no elapsed time, so that run grants no bonus.
        if (!PlayerPrefs.HasKey("lastTime"))
        {
            thisTime = System.DateTime.Now;
            PlayerPrefs.SetString("lastTime", thisTime.ToString());
            lastTime = System.Convert.ToDateTime(PlayerPrefs.GetString("lastTime"));
        }
        cash = PlayerPrefs.GetInt("p_Cash");
    }

    /// <summary>
    /// Static, so these outlive scene reloads and are shared by every Store_Manager; lastTime marks
    /// the start of the current bonus period.
    /// </summary>
    private static System.DateTime thisTime;
    private static System.DateTime lastTime;
    private static System.TimeSpan diffTime;

    void showAdmobBanner()
    {
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
            print("show = = banner ");
        }
    }

    void hideAdmobBanner()
    {
        print("hide banner = = ");
    }
    void popUpAd()
    {
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
        }
    }

    /// <summary>
    /// Grants 10000 life per complete 6-minute block since lastTime, at most 3 blocks per call.
    /// Example: 20 elapsed minutes give 3 blocks and 30000 life, 45 minutes still give 30000, and 5
    /// minutes give nothing and leave lastTime unchanged so the time keeps counting toward the next
    /// call.
    /// </summary>
    void caluculate_Time_for_bonus()
    {
        thisTime = System.DateTime.Now;
        diffTime = thisTime - lastTime;
        // TotalHours * 60 is the elapsed time in minutes, rounded to the nearest whole minute, so
        // 6.6 minutes becomes 7.
        double minutes = System.Math.Round(diffTime.TotalHours * 60);
        // Counts complete 6-minute blocks; blocks is already whole here, so only the blocks != 0
        // test filters anything.
        double blocks = (minutes - minutes % 6) / 6;
        if (blocks % 1 == 0 && blocks != 0)
        {
            // The new period starts at the current time rather than at the end of the last whole
            // block, so minutes past that block are dropped: after 20 minutes the 2 extra minutes
            // do not carry over.
            lastTime = thisTime;
            PlayerPrefs.SetString("lastTime", lastTime.ToString());
            int grants = System.Convert.ToInt32(blocks);
            grants = Mathf.Clamp(grants, 1, 3);
            if (grants <= 1)
            {
                grants = 1;
            }

            Update_Life(10000 * grants);
        }
    }

    public bool buy_All_plane;
    /// <summary>
    /// Set while a rewarded cash ad is pending and cleared by Update_Cash.
    /// </summary>
    public static bool coin_reward;
    /// <summary>
    /// Shows the rewarded video only when the Advertisement API reports it ready; otherwise only
    /// the sound plays and coin_reward stays set.
    /// </summary>
    public void buy_Coins_From_View_add()
    {
        click_sound();
        coin_reward = true;
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }
    /// <summary>
    /// Only a finished video pays out, adding 10000 cash; skipped and failed results change nothing
    /// and leave coin_reward set.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Update_Cash(10000);
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }
    public GameObject[] purchase_c_bundle2;
    public GameObject[] purchase_c_bundle3;
    public void buy_CoinBundletest()
    {
        click_sound();
    }


    public void buy_CoinBundle1()
    {
        click_sound();
    }
    public void buy_CoinBundle2()
    {
        click_sound();
    }
    public void buy_CoinBundle3()
    {
        click_sound();
    }

    /// <summary>
    /// Adds to the saved balance rather than the cached field, so the grant builds on the latest
    /// stored cash. It then flushes PlayerPrefs to disk and closes the cash dialogue, and a
    /// negative amount subtracts with no lower bound.
    /// </summary>
    public void Update_Cash(int pass_coins)
    {
        
        cash = PlayerPrefs.GetInt("p_Cash");
        cash = cash + pass_coins;
        PlayerPrefs.SetInt("p_Cash", cash);
        PlayerPrefs.Save();

        coin_reward = false;
        inapp_cash_dialogue.SetActive(false);
    }

    /// <summary>
    /// Adds life, or subtracts for a negative amount, saves the sum and mirrors it on the three
    /// life labels. A positive result hides the life dialogue; zero or below shows 0 and opens the
    /// dialogue. Example: 5000 plus -8000 gives -3000, which is shown as 0.
    /// </summary>
    void Update_Life(int bar_Number)
    {
        health_val = health_val + bar_Number;
        PlayerPrefs.SetInt("health_Index", health_val);
        if (health_val > 0)
        {
            life_cash_menu.text = health_val + string.Empty;
            life_cash_Store.text = health_val + string.Empty;
            life_cash_Levels.text = health_val + string.Empty;
            if (ad_life_dialogue.activeInHierarchy)
            {
                ad_life_dialogue.SetActive(false);
            }
        }
        else
        {
            health_val = 0;

            life_cash_menu.text = health_val + string.Empty;
            life_cash_Store.text = health_val + string.Empty;
            life_cash_Levels.text = health_val + string.Empty;
            if (!ad_life_dialogue.activeInHierarchy)
            {
                ad_life_dialogue.SetActive(true);
            }
        }
    }

    public void buy_life_bundle1_inapp()
    {
        click_sound();
    }
    public void buy_life_bundle2_inapp()
    {
        click_sound();
    }

    public void reward_life_bundle1_inapp()
    {
        ad_life_dialogue.SetActive(false);
        hideAdmobBanner();
    }
    public void reward_life_bundle2_inapp()
    {
        ad_life_dialogue.SetActive(false);
        hideAdmobBanner();
    }
    /// <summary>
    /// Grants 10000 life at once through reward_life, which also closes the dialogue.
    /// </summary>
    public void buy_life_From_View_add()
    {
        click_sound();
        coin_reward = false;
        popUpAd();
        reward_life();
    }
    public void reward_life()
    {
        Update_Life(10000);
        close_ad_life_dialogue();
        hideAdmobBanner();
    }
    /// <summary>
    /// The bundles grant 50000 and 100000 life by the same path as reward_life.
    /// </summary>
    public void reward_life_Bundle1()
    {
        Update_Life(50000);
        close_ad_life_dialogue();
        hideAdmobBanner();
    }
    public void reward_life_Bundle2()
    {
        Update_Life(100000);
        close_ad_life_dialogue();
        hideAdmobBanner();
    }

    public void close_ad_life_dialogue()
    {
        click_sound();
        ad_life_dialogue.SetActive(false);
        hideAdmobBanner();
    }

    public void Show_ad_life_dialogue()
    {
        click_sound();
        ad_life_dialogue.SetActive(true);
    }

    /// <summary>
    /// Leaves the store for the level screen and tells the object named Main_Menu which level
    /// button to act on. That is level 1 when no level is being continued, otherwise the button for
    /// Game_Manager.current_Level_unlocked from 2 to 6. BroadcastMessage reaches Main_Menu and all
    /// its children, and DontRequireReceiver means no error when none handles it. A value of 7, or
    /// one outside 2 to 7, sends nothing.
    /// </summary>
    public void select_level_dialogue()
    {
        click_sound();
                store_dialogue.SetActive(false);
                level.SetActive(true);
                print("admob");
                Store_Manager.instance.active_plane_acessaries();
                GameObject main_menu = GameObject.Find("Main_Menu");
                if (!Game_Manager.isLevel_Continue)
                {
                    main_menu.transform.BroadcastMessage("level1_Button", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    switch (Game_Manager.current_Level_unlocked)
                    {
                        case 2:
                            {
                                main_menu.transform.BroadcastMessage("level2_Button", SendMessageOptions.DontRequireReceiver);
                                break;
                            }
                        case 3:
                            {
                                main_menu.transform.BroadcastMessage("level3_Button", SendMessageOptions.DontRequireReceiver);
                                break;
                            }
                        case 4:
                            {
                                main_menu.transform.BroadcastMessage("level4_Button", SendMessageOptions.DontRequireReceiver);
                                break;
                            }
                        case 5:
                            {
                                main_menu.transform.BroadcastMessage("level5_Button", SendMessageOptions.DontRequireReceiver);
                                break;
                            }
                        case 6:
                            {
                                main_menu.transform.BroadcastMessage("level6_Button", SendMessageOptions.DontRequireReceiver);
                                break;
                            }
                        case 7:
                            {
                                break;
                            }
                    }
                }
    }



    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
        }
        // Runs the bonus once per store load; on a first run Awake has already created lastTime.
        if (PlayerPrefs.HasKey("lastTime"))
        {
            lastTime = System.Convert.ToDateTime(PlayerPrefs.GetString("lastTime"));
            caluculate_Time_for_bonus();
        }
        // Any balance under 10000 is shown as 0 and opens the life dialogue; the balance itself is
        // kept, so a later life reward adds to it.
        if (health_val >= 10000)
        {
            life_cash_menu.text = health_val + string.Empty;
            life_cash_Store.text = health_val + string.Empty;
            life_cash_Levels.text = health_val + string.Empty;
            ad_life_dialogue.SetActive(false);
        }
        else
        {
            life_cash_menu.text = "0";
            life_cash_Store.text = "0";
            life_cash_Levels.text = "0";
            ad_life_dialogue.SetActive(true);
        }
        // plane_number is 0 here because Awake reset it, so the first screen shows plane 0 with
        // Previous hidden.
        plane_acessaries(plane_number);
        players[plane_number].SetActive(true);
        previous.SetActive(false);
        plane_prices(plane_number);
        cash_Menu[0].text = cash + string.Empty;
        cash_Menu[1].text = cash + string.Empty;
        cash_Menu[2].text = cash + string.Empty;
        alert_cash.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        // Re-reading p_Cash each frame keeps all three cash labels current, whichever code changed
        // the balance.
        cash = PlayerPrefs.GetInt("p_Cash");
        cash_Menu[0].text = cash + string.Empty;
        cash_Menu[1].text = cash + string.Empty;
        cash_Menu[2].text = cash + string.Empty;
        // Hides the arrow that would leave the range, Previous at plane 0 and Next at plane 3; it
        // only hides them, and Next_player and Previous_player turn arrows back on.
        if (players[0].activeInHierarchy)
        {
            previous.SetActive(false);
        }
        else if (players[3].activeInHierarchy)
        {
            next.SetActive(false);
        }
    }

    bool test_cash_check;
    public void Test_Cash()
    {
        if (test_cash_check)
        {
            test_cash_check = false;
        }
        else
        {
            test_cash_check = true;
        }
    }

    public void active_plane_acessaries()
    {
        plane_acessaries(plane_number);
    }

    /// <summary>
    /// Buys the selected plane when the cached cash covers its price. It deducts the price, saves
    /// cash and the ownership flag, and switches the panel to the owned state. Example: 12000 cash
    /// and a price of 8000 leave 4000 and set the plane's key to 1. Otherwise a Not Enough Cash
    /// alert shows for 0.5 seconds. Plane 0 needs no purchase, and indexes above 3 do nothing.
    /// </summary>
    public void buy_plane()
    {
        click_sound();
        switch (plane_number)
        {
            case 0:
                {
                    break;
                }
            case 1:
                {
                    if (cash >= prices_Val[1])
                    {
                        cash = cash - prices_Val[1];
                        PlayerPrefs.SetInt("p_Cash", cash);
                        owned_Plane[1] = 1;
                        PlayerPrefs.SetInt("plane_1", owned_Plane[1]);
                        owned.SetActive(true);
                        // The select-to-level button follows Menu_Manager.isPlay, the same rule
                        // plane_prices uses.
                        if (Menu_Manager.isPlay)
                        {
                            select_to_level.SetActive(true);
                        }
                        price_container.SetActive(false);
                    }
                    else
                    {
                        alert_cash.SetActive(true);
                        cash_not_enough.GetComponent<Text>().text = "Not Enough Cash !";
                        // Invoke calls disable_Alert by name after 0.5 seconds of scaled game
                        // time.
                        Invoke("disable_Alert", 0.5f);
                    }
                    break;
                }
            case 2:
                {
                    if (cash >= prices_Val[2])
                    {
                        cash = cash - prices_Val[2];
                        PlayerPrefs.SetInt("p_Cash", cash);
                        owned_Plane[2] = 1;
                        PlayerPrefs.SetInt("plane_2", owned_Plane[2]);
                        owned.SetActive(true);
                        if (Menu_Manager.isPlay)
                        {
                            select_to_level.SetActive(true);
                        }
                        price_container.SetActive(false);
                    }
                    else
                    {
                        alert_cash.SetActive(true);
                        cash_not_enough.GetComponent<Text>().text = "Not Enough Cash !";
                        Invoke("disable_Alert", 0.5f);
                    }
                    break;
                }
            case 3:
                {
                    if (cash >= prices_Val[3])
                    {
                        cash = cash - prices_Val[3];
                        PlayerPrefs.SetInt("p_Cash", cash);
                        owned_Plane[3] = 1;
                        PlayerPrefs.SetInt("plane_3", owned_Plane[3]);
                        owned.SetActive(true);
                        if (Menu_Manager.isPlay)
                        {
                            select_to_level.SetActive(true);
                        }
                        price_container.SetActive(false);
                    }
                    else
                    {
                        alert_cash.SetActive(true);
                        cash_not_enough.GetComponent<Text>().text = "Not Enough Cash !";
                        Invoke("disable_Alert", 0.5f);
                    }
                    break;
                }
        }
    }

    void disable_Alert()
    {
        alert_cash.SetActive(false);
        cash_not_enough.GetComponent<Text>().text = "Not Enough Cash !";
    }

    private void plane_acessaries(int p_number)
    {
        switch (p_number)
        {
            case 0:
                plane_specifications[0].SetActive(true);
                plane_specifications[1].SetActive(false);
                plane_specifications[2].SetActive(false);
                plane_specifications[3].SetActive(false);
                break;

            case 1:
                plane_specifications[0].SetActive(false);
                plane_specifications[1].SetActive(true);
                plane_specifications[2].SetActive(false);
                plane_specifications[3].SetActive(false);
                break;

            case 2:
                plane_specifications[0].SetActive(false);
                plane_specifications[1].SetActive(false);
                plane_specifications[2].SetActive(true);
                plane_specifications[3].SetActive(false);
                break;

            case 3:
                plane_specifications[0].SetActive(false);
                plane_specifications[1].SetActive(false);
                plane_specifications[2].SetActive(false);
                plane_specifications[3].SetActive(true);
                break;
        }
    }

    public void plane_price_refresh()
    {
        plane_prices(plane_number);
    }

    /// <summary>
    /// Plane 0 always shows as owned. Planes 1 to 3 show their price and hide the owned badge and
    /// level button while their flag is 0; once owned they show the badge, hide the price and let
    /// the level button follow Menu_Manager.isPlay. Other indexes change nothing.
    /// </summary>
    void plane_prices(int p_number)
    {
        switch (p_number)
        {
            case 0:
                plane_Price.text = prices_Val[0] + string.Empty;
                owned.SetActive(true);
                if (Menu_Manager.isPlay)
                {
                    select_to_level.SetActive(true);
                }
                else
                {
                    select_to_level.SetActive(false);
                }
                price_container.SetActive(false);
                break;
            case 1:
                if (owned_Plane[1] == 0)
                {
                    plane_Price.text = prices_Val[1] + string.Empty;
                    owned.SetActive(false);
                    select_to_level.SetActive(false);
                    price_container.SetActive(true);
                }
                else
                {
                    owned.SetActive(true);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    else
                    {
                        select_to_level.SetActive(false);
                    }
                    price_container.SetActive(false);
                }
                break;
            case 2:
                if (owned_Plane[2] == 0)
                {
                    plane_Price.text = prices_Val[2] + string.Empty;
                    owned.SetActive(false);
                    select_to_level.SetActive(false);
                    price_container.SetActive(true);
                }
                else
                {
                    owned.SetActive(true);
                    price_container.SetActive(false);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    else
                    {
                        select_to_level.SetActive(false);
                    }
                }
                break;
            case 3:
                if (owned_Plane[3] == 0)
                {
                    plane_Price.text = prices_Val[3] + string.Empty;
                    owned.SetActive(false);
                    select_to_level.SetActive(false);
                    price_container.SetActive(true);
                }
                else
                {
                    owned.SetActive(true);
                    price_container.SetActive(false);
                    if (Menu_Manager.isPlay)
                    {
                        select_to_level.SetActive(true);
                    }
                    else
                    {
                        select_to_level.SetActive(false);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Used when leaving the store. If the selected plane from 1 to 4 is not owned, the selection
    /// falls back to plane 0 and only that model stays visible; an owned plane stays selected.
    /// Plane 0 and indexes above 4 are left as they are.
    /// </summary>
    public void enable_plane_OnBack()
    {
        switch (plane_number)
        {

            case 1:
                if (owned_Plane[1] == 1)
                {
                    players[1].SetActive(true);
                    deactive_players(1);
                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }
                break;

            case 2:
                if (owned_Plane[2] == 1)
                {
                    players[2].SetActive(true);
                    deactive_players(2);
                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }
                break;

            case 3:
                if (owned_Plane[3] == 1)
                {
                    players[3].SetActive(true);
                    deactive_players(3);
                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }
                break;

            case 4:
                if (owned_Plane[4] == 1)
                {
                    players[4].SetActive(true);
                    deactive_players(4);
                }
                else
                {
                    deactive_players(0);
                    players[0].SetActive(true);
                    plane_number = 0;
                }
                break;
        }
    }

    /// <summary>
    /// Applies plane_number in order: show its model, set the price state and specs, then hide
    /// every other model; indexes above 3 do nothing.
    /// </summary>
    void plane_selection()
    {
        switch (plane_number)
        {
            case 0:
                players[0].SetActive(true);
                plane_prices(0);
                plane_acessaries(0);
                deactive_players(0);
                break;

            case 1:
                players[1].SetActive(true);
                plane_prices(1);
                plane_acessaries(1);
                deactive_players(1);
                break;

            case 2:
                players[2].SetActive(true);
                plane_prices(2);
                plane_acessaries(2);
                deactive_players(2);
                break;

            case 3:
                players[3].SetActive(true);
                plane_prices(3);
                plane_acessaries(3);
                deactive_players(3);
                break;
        }
    }



    /// <summary>
    /// Compares object references, so every slot holding a different object is hidden; the excepted
    /// object keeps its current state and is never activated here.
    /// </summary>
    void deactive_players(int execpt_p_number)
    {

        foreach (GameObject f in players)
        {
            if (f != players[execpt_p_number])
            {
                f.SetActive(false);
            }
        }
    }
    public void plane0_click()
    {
        click_sound();
        plane_number = 0;
        plane_selection();
    }

    public void plane1_click()
    {
        click_sound();
        plane_number = 1;
        plane_selection();
    }

    public void plane2_click()
    {
        click_sound();
        plane_number = 2;
        plane_selection();
    }

    public void plane3_click()
    {
        click_sound();
        plane_number = 3;
        plane_selection();
    }

    public void inapp_cash()
    {
        click_sound();
        if (PlayerPrefs.GetString("AdStatus") == "true")
        {
        }
        inapp_cash_dialogue.SetActive(true);
    }


    public void close_inapp_dialogue()
    {
        click_sound();
        inapp_cash_dialogue.SetActive(false);
    }

    public void close_Purchase_life_dialogue()
    {
        click_sound();
        ad_life_dialogue.SetActive(false);
    }

    /// <summary>
    /// The test uses the index before the increment, so with four planes the move from 2 to 3
    /// passes 2 &gt;= 2 and hides Next; plane_selection then refreshes the model, price and specs.
    /// </summary>
    public void Next_player()
    {
        players[plane_number].SetActive(false);
        if (plane_number >= players.Length - 2)
        {
            next.SetActive(false);
            previous.SetActive(true);
        }
        else
        {
            next.SetActive(true);
            previous.SetActive(true);
        }
        plane_number++;
        players[plane_number].SetActive(true);
        plane_selection();
        click_sound();
    }

    /// <summary>
    /// Mirrors Next_player: moving from 1 to 0 passes 1 &lt;= 1 and hides Previous.
    /// </summary>
    public void Previous_player()
    {
        players[plane_number].SetActive(false);
        if (plane_number <= 1)
        {
            previous.SetActive(false);
            next.SetActive(true);
        }
        else
        {
            previous.SetActive(true);
            next.SetActive(true);
        }
        plane_number--;
        players[plane_number].SetActive(true);
        plane_selection();
        click_sound();
    }

    /// <summary>
    /// Every click handler plays its sound through the PlaySound singleton, which must already be
    /// assigned.
    /// </summary>
    void click_sound()
    {
        PlaySound.instance.PlayButtonSound();
    }
}
