/*
 * Builds the main menu at startup and then drives it from touches and the Escape key. Awake
 * creates one button per world and, under a separate parent per world, one button per level. It
 * reads the player's saved records to choose open or blocked materials, show best scores and
 * stars, and unlock the next world. Update raycasts the first touch into those buttons by object
 * name. A dictionary of screen flags tracks whether the play, world or level screen is showing, so
 * Escape can step back, and every screen change is an iTween slide of panels and titles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GUIMainMenuManager : MonoBehaviour
{
    /// <summary>
    /// Button names are this prefix plus a 1-based number, and Update gets the number back by
    /// splitting on the underscore. The prefix must therefore keep exactly one underscore, at its
    /// end.
    /// </summary>
    public const string WORLD_BUTTON_PREFIX = "WorldButton_";
    public const string LEVEL_BUTTON_PREFIX = "LevelButton_";
    public GUISkin guiSkin;
    public GUIStyle guiStyle;

    /// <summary>
    /// Static, so it survives scene loads; Start reads it once and resets it to false, so it
    /// affects only the next menu load.
    /// </summary>
    public static bool goToScoresMenu = false;

    delegate void GUIMethod();
    GUIMethod currentGUIMethod;

    private string[] levels;
    private int levelToLoad;
    private LevelManagement levelManagement;

    public GameObject[] CommonObjectsLevelPanel;
    public GameObject BackgroundImage;
    public GameObject WorldPanelContainer;
    public GameObject FeatureNotAvailablePanel;
    GameObject localLevelButton;
    GameObject WorldButton;
    GameObject LevelNumber;
    GameObject ScoreNumber;
    public GameObject GravityTitle;
    public GameObject SheepTitle;
    public GameObject FacebookIcon;
    public GameObject TwitterIcon;

    /// <summary>
    /// Indexed by 1-based world number. Slot 0 is never filled, which is why Awake sizes the array
    /// one larger than the world count.
    /// </summary>
    GameObject[] LevelPanels;
    public GameObject PlayBackgroundButton;
    int selectedWorldIndex;
    public GameObject DrawingLine;

    public static int comingFromWorld = 0;

    int selectedLevel;
    /// <summary>
    /// 1-based world number set when a world button is tapped; level taps and the level back button
    /// both index with it.
    /// </summary>
    int selectedWorld;
    /// <summary>
    /// Shared between Update and displayLevelsForWorld, which reads the hit's parent, so it must
    /// still hold the world-button hit when that method runs.
    /// </summary>
    RaycastHit hit;
    ScoreHelpers scoreHelpers;
    public GameObject worldsAndLevelsInformation_prefab;
    WorldsAndLevelInformation worldsAndLevelsInformation;

    /// <summary>
    /// Flags keyed PlayScreen, WorldScreen and LevelScreen; after any setScreenDisplayed call
    /// exactly one of them is true.
    /// </summary>
    Dictionary<string, bool> screenDisplayed = new Dictionary<string, bool>();
    private static int STARS_PER_LEVEL = 3;
    /// <summary>
    /// Level buttons are laid out in rows of this many.
    /// </summary>
    private static int COLUMNS = 5;
    private static float MARGIN_WORLD_X = 7f;
    private static float MARGIN_LEVEL_X = 3.5f;
    private static float MARGIN_LEVEL_Y = 3.5f;
    private static int FIRST_LEVEL = 1;

    public static string PAID_VERSION_PACKAGE = "com.selrora.gravitysheep";
    public static string FREE_VERSION_PACKAGE = "com.selrora.gravitysheep.free";

    void Awake()
    {
        screenDisplayed["PlayScreen"] = true;
        screenDisplayed["WorldScreen"] = false;
        screenDisplayed["LevelScreen"] = false;

        worldsAndLevelsInformation = worldsAndLevelsInformation_prefab.GetComponent<WorldsAndLevelInformation>();
        // An object named ScoreHelpers must exist in the scene, otherwise this line throws and no
        // button is built.
        scoreHelpers = (ScoreHelpers)GameObject.Find("ScoreHelpers").GetComponent(typeof(ScoreHelpers));

        levelManagement = LevelManagement.Instance;

        LevelPanels = new GameObject[worldsAndLevelsInformation.Worlds.Length + 1];

        int counter = 0;

        // World buttons start at the template's x and step right by MARGIN_WORLD_X, so the third
        // world sits 14 units right of the first.
        float margin_x_world = worldsAndLevelsInformation.WorldButton.transform.position.x;
        foreach (World w in worldsAndLevelsInformation.Worlds)
        {
            // Stars the world can award, three per level: a world of 10 levels shows a total of
            // 30. This runs before counter is advanced, so the index is still 0-based here.
            int star_world_count = STARS_PER_LEVEL * worldsAndLevelsInformation.Worlds[counter].LevelsNumber.Length;
            // From here on counter is the 1-based world number used in names, record keys and
            // LevelPanels, and Worlds[counter - 1] is this world's data.
            counter += 1;
            int star_count = 0;
            int level_count = 0;
            float score_count = 0;

            // Each world's level buttons hang under their own empty parent, which
            // displayLevelsForWorld slides as one unit.
            LevelPanels[counter] = new GameObject("LevelsPanelWorld_" + counter);

            WorldButton = Instantiate(worldsAndLevelsInformation.WorldButton, new Vector3(margin_x_world, worldsAndLevelsInformation.WorldButton.transform.position.y, worldsAndLevelsInformation.WorldButton.transform.position.z), worldsAndLevelsInformation.WorldButton.transform.rotation) as GameObject;
            WorldButton.name = WORLD_BUTTON_PREFIX + counter;
            WorldButton.renderer.material = worldsAndLevelsInformation.Worlds[counter - 1].WorldMaterial;
            margin_x_world += MARGIN_WORLD_X;
            // Parenting to the container lets one tween move every world button together.
            WorldButton.transform.parent = WorldPanelContainer.transform;

            float margin_x = worldsAndLevelsInformation.LevelButton.transform.position.x;
            float margin_y = worldsAndLevelsInformation.LevelButton.transform.position.y;

            for (int i = 1; i <= w.LevelsNumber.Length; i++)
            {
                localLevelButton = Instantiate(worldsAndLevelsInformation.LevelButton, new Vector3(margin_x, margin_y, worldsAndLevelsInformation.LevelButton.transform.position.z), worldsAndLevelsInformation.LevelButton.transform.rotation) as GameObject;
                localLevelButton.name = LEVEL_BUTTON_PREFIX + i;

                // The saved record for this world sets the button's state. With no record only
                // level 1 is open. With a record of n levels, levels 1 to n show their results,
                // level n+1 is open and the rest are blocked; for n = 3, level 4 is playable and
                // level 5 is blocked.
                if (levelManagement.PlayerRecord.worldRecords.ContainsKey(counter))
                {
                    if (levelManagement.PlayerRecord.worldRecords[counter].levels.Count >= i)
                    {
                        if (levelManagement.PlayerRecord.worldRecords[counter].levels.ContainsKey(i))
                        {
                            localLevelButton.renderer.material = worldsAndLevelsInformation.Worlds[counter - 1].LevelMaterial;
                            float localScore = scoreHelpers.getBestScoreFromPlayerRecord(counter, i);
                            ScoreNumber = localLevelButton.transform.FindChild("Score").gameObject;
                            //Check if the score is zero, then we haven't played it yet
                            if (localScore.Equals(0f))
                            {
                                ScoreNumber.GetComponent<TextMesh>().text = "N/A";
                            }
                            else
                            {
                                // Best scores show rounded to one decimal, so 12.345 reads 12.3.
                                ScoreNumber.GetComponent<TextMesh>().text = Math.Round(localScore,1).ToString();
                            }
                            int local_star_count = 0;
                            // A recorded time of zero means no finished run, so the level earns no
                            // stars and adds nothing to the world's star and score totals.
                            if (!levelManagement.PlayerRecord.worldRecords[counter].levels[i].Time.Equals(0f))
                            {
                                local_star_count += 1;
                                localLevelButton.transform.FindChild("1_star").gameObject.renderer.enabled = true;

                                // One star for finishing, one for a time at or under the level's
                                // time threshold, and one for a weight at or under its weight
                                // threshold. A run inside the time limit but over the weight limit
                                // gets 2. Level data is indexed i - 1 because i is 1-based.
                                if (levelManagement.PlayerRecord.worldRecords[counter].levels[i].Time <= w.LevelsNumber[i - 1].Time_threshold)
                                {
                                    local_star_count += 1;
                                }
                                if (levelManagement.PlayerRecord.worldRecords[counter].levels[i].Weight <= w.LevelsNumber[i - 1].Weight_threshold)
                                {
                                    local_star_count += 1;
                                }

                                // Star renderers are switched on cumulatively, so three stars
                                // enables 2_star as well as 3_star.
                                if (local_star_count.Equals(2))
                                {
                                    localLevelButton.transform.FindChild("2_star").gameObject.renderer.enabled = true;
                                }
                                if (local_star_count.Equals(3))
                                {
                                    localLevelButton.transform.FindChild("2_star").gameObject.renderer.enabled = true;
                                    localLevelButton.transform.FindChild("3_star").gameObject.renderer.enabled = true;
                                }

                                star_count += local_star_count;
                                score_count += localScore;
                            }
                            // Counts every recorded level, even one with zero time; the world
                            // counts as complete when this reaches its level count.
                            level_count += 1;
                        }

                    }
                    else if (levelManagement.PlayerRecord.worldRecords[counter].levels.Count + 1 == i)
                    {
                        localLevelButton.renderer.material = worldsAndLevelsInformation.Worlds[counter - 1].LevelMaterial;
                    }
                    else
                    {
                        localLevelButton.renderer.material = worldsAndLevelsInformation.Worlds[counter - 1].LevelBlockedMaterial;
                    }
                }
                else if (i.Equals(FIRST_LEVEL))
                {
                    localLevelButton.renderer.material = worldsAndLevelsInformation.Worlds[counter - 1].LevelMaterial;
                }
                else
                {
                    localLevelButton.renderer.material = worldsAndLevelsInformation.Worlds[counter - 1].LevelBlockedMaterial;
                }
                LevelNumber = localLevelButton.transform.FindChild("Level").gameObject;
                LevelNumber.GetComponent<TextMesh>().text = i.ToString();
                localLevelButton.transform.parent = LevelPanels[counter].transform;

                // Once every level of this world is recorded and a later world exists, that world
                // is unlocked and its background becomes the menu background. Worlds[counter] is
                // the next world because counter is already 1-based. level_count can't exceed i,
                // so this can only pass on the last level.
                if (level_count.Equals(w.LevelsNumber.Length) && counter < worldsAndLevelsInformation.Worlds.Length)
                {
                    BackgroundImage.GetComponent<MeshRenderer>().material = worldsAndLevelsInformation.Worlds[counter].BackgroundImage;
                    worldsAndLevelsInformation.Worlds[counter].IsWorldAuthorized = true;
                }

                // After levels 5, 10 and so on, x returns to the template's x and y drops by
                // MARGIN_LEVEL_Y, so level 6 starts the second row 3.5 units lower.
                if ((i % COLUMNS).Equals(0))
                {
                    margin_x = worldsAndLevelsInformation.LevelButton.transform.position.x;
                    margin_y -= MARGIN_LEVEL_Y;
                }
                else
                {
                    margin_x += MARGIN_LEVEL_X;
                }
            }
            // Every world's parent gets its own copies of these shared objects. Unity gives each
            // copy a (Clone) suffix, the form of the LevelPanelBackButton(Clone) name that Update
            // matches.
            foreach (GameObject localObject in CommonObjectsLevelPanel)
            {
                GameObject localCommonObject = Instantiate(localObject) as GameObject;
                localCommonObject.transform.parent = LevelPanels[counter].transform;
            }

            // This flag may have been set during the previous world's pass, so the order of Worlds
            // decides unlocking. A locked world keeps its padlock, and its labels are left
            // unchanged.
            if (w.IsWorldAuthorized)
            {
                WorldButton.transform.FindChild("World_PadLock").gameObject.active = false;
                WorldButton.transform.FindChild("World_Number").GetComponent<TextMesh>().text = "World " + counter;
                WorldButton.transform.FindChild("World_Score").GetComponent<TextMesh>().text = Math.Round(score_count, 1).ToString();
                WorldButton.transform.FindChild("World_Star_Score").GetComponent<TextMesh>().text = star_count + "/" + star_world_count;
            }
        }
    }

    /// <summary>
    /// Clears every flag, then raises one. Keys are copied to a list first because assigning values
    /// while enumerating Keys can invalidate that enumeration. A name not yet in the dictionary is
    /// added as a new key.
    /// </summary>
    void setScreenDisplayed(string screenName)
    {
        foreach(string key in screenDisplayed.Keys.ToList<string>())
        {
            screenDisplayed[key] = false;
        }

        screenDisplayed[screenName] = true;
    }

    void Update()
    {
        // Escape acts as back: the world screen returns to play, the level screen returns to the
        // world screen, and the play screen quits. The list snapshot lets the back handlers
        // rewrite the flags during the loop.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            foreach(KeyValuePair<string,bool> item in screenDisplayed.ToList())
            {
                bool value = screenDisplayed[item.Key];
                if(value.Equals(true))
                {
                    switch (item.Key)
                    {
                        case "WorldScreen":
                            onPressedWorldPanelBackButton();
                            break;
                        case "LevelScreen":
                            onPressedLevelPanelBackButton();
                            break;
                        case "PlayScreen":
                            Application.Quit();
                            break;
                    }
                }
            }
        }

        TouchPhaseEnum phase;
        // Only the first touch is read, and only as it begins, so drags and further fingers do
        // nothing.
        if (TouchManager.GetTouchPhase(0, out phase))
        {
            switch (phase)
            {
                case TouchPhaseEnum.BEGAN:
                    Ray localRay = Camera.main.ScreenPointToRay(TouchManager.getPosition);
                    if (Physics.Raycast(localRay, out hit))
                    {
                        // All routing keys off collider object names, so renaming a button or
                        // prefab changes what a tap does.
                        string localName = hit.collider.gameObject.name;
                        
                        if(localName.Contains(WORLD_BUTTON_PREFIX))
                        {
                            // For WorldButton_3 the split yields 3, the 1-based world number.
                            selectedWorld = Int32.Parse(localName.Split("_".ToCharArray())[1]);
                            displayLevelsForWorld(selectedWorld);

                        }
                        // A level that Awake marked blocked does not load.
                        if (localName.Contains(LEVEL_BUTTON_PREFIX) && hit.collider.gameObject.renderer.sharedMaterial != worldsAndLevelsInformation.Worlds[selectedWorld - 1].LevelBlockedMaterial)
                        {
                            // LevelButton_7 tapped in world 3 loads the scene named level_3_7, so
                            // scene names must follow that pattern.
                            selectedLevel = Int32.Parse(localName.Split("_".ToCharArray())[1]);
                            AutoFade.LoadLevel("level_" + selectedWorld + "_" + selectedLevel, 1, 1, Color.black);
                        }

                        // Fixed buttons are matched by exact object name.
                        switch (hit.collider.gameObject.name)
                        {
                            case "PlayBackgroundButton":
                                onPressedPlayButton();
                                break;
                            case "RateUsBackgroundButton":
                                Application.OpenURL("market://details?id=" + PAID_VERSION_PACKAGE);
                                break;
                            case "LevelPanelBackButton(Clone)":
                                onPressedLevelPanelBackButton();
                                break;
                            case "WorldPanelBackButton":
                                onPressedWorldPanelBackButton();
                                break;
                            case "TwitterIcon":
                                Application.OpenURL("https://twitter.example/gamepage");
                                break;
                            case "FacebookIcon":
                                Application.OpenURL("http://www.facebook.example/GamePage");
                                break;
                            case "FeatureNotAvailableGoBack":
                                // Slides the panel to y 30 over one second, keeping its x and z.
                                iTween.MoveTo(FeatureNotAvailablePanel, iTween.Hash("position", new Vector3(FeatureNotAvailablePanel.transform.position.x, 30, FeatureNotAvailablePanel.transform.position.z), "time", 1f));
                                break;
                            case "FeatureNotAvailableGoPlayStore":
                                Application.OpenURL("market://details?id=" + PAID_VERSION_PACKAGE);
                                break;
                        }
                    }
                    break;
            }
        }
    }
    void displayLevelsForWorld(int worldNumber)
    {
        // A tap on a locked world is ignored: no flag change and no movement.
        if (worldsAndLevelsInformation.Worlds[worldNumber - 1].IsWorldAuthorized)
        {
            setScreenDisplayed("LevelScreen");
            BackgroundImage.GetComponent<MeshRenderer>().material = worldsAndLevelsInformation.Worlds[selectedWorld - 1].BackgroundImage;
            // Slides the chosen world's level panel down. Through the shared hit, it also moves
            // the tapped button's parent, WorldPanelContainer as set in Awake, to y -13, so hit
            // must still hold the world-button hit from Update.
            iTween.MoveTo(LevelPanels[worldNumber], iTween.Hash("position", new Vector3(LevelPanels[worldNumber].transform.position.x, -23.03697f, LevelPanels[worldNumber].transform.position.z), "time", 2f));
            iTween.MoveTo(hit.transform.parent.gameObject, iTween.Hash("position", new Vector3(hit.transform.parent.gameObject.transform.position.x, -13, hit.transform.parent.gameObject.transform.position.z), "time", 2f));
        }
    }

    /// <summary>
    /// Back from the world screen: the play button and titles return to the x positions Start gives
    /// them, and the world container moves up to y 33.59455.
    /// </summary>
    void onPressedWorldPanelBackButton()
    {
        setScreenDisplayed("PlayScreen");
        iTween.MoveTo(WorldPanelContainer, iTween.Hash("position", new Vector3(WorldPanelContainer.transform.position.x, 33.59455f, WorldPanelContainer.transform.position.z), "time", 2f));
        iTween.MoveTo(PlayBackgroundButton, iTween.Hash("position", new Vector3(2.276600f, PlayBackgroundButton.transform.position.y, PlayBackgroundButton.transform.position.z), "time", 3f));
        iTween.MoveTo(GravityTitle, iTween.Hash("position", new Vector3(-2.576339f, GravityTitle.transform.position.y, GravityTitle.transform.position.z), "time", 2f));
        iTween.MoveTo(SheepTitle, iTween.Hash("position", new Vector3(9.233617f, SheepTitle.transform.position.y, SheepTitle.transform.position.z), "time", 3f));
    }
    /// <summary>
    /// Back from the level screen: the world container returns to the y the play button gives it,
    /// and the current world's panel returns to y 0, where Awake created it.
    /// </summary>
    void onPressedLevelPanelBackButton()
    {
        setScreenDisplayed("WorldScreen");
        iTween.MoveTo(WorldPanelContainer, iTween.Hash("position", new Vector3(WorldPanelContainer.transform.position.x, 6.6f, WorldPanelContainer.transform.position.z), "time", 2f));
        iTween.MoveTo(LevelPanels[selectedWorld], iTween.Hash("position", new Vector3(LevelPanels[selectedWorld].transform.position.x, 0f, LevelPanels[selectedWorld].transform.position.z), "time", 2f));
    }
    /// <summary>
    /// Also reached from Start when goToScoresMenu is set. It moves the world container to y 6.6
    /// and sends the play button and both titles to far x positions.
    /// </summary>
    void onPressedPlayButton()
    {
        setScreenDisplayed("WorldScreen");
        iTween.MoveTo(WorldPanelContainer, iTween.Hash("position", new Vector3(WorldPanelContainer.transform.position.x, 6.6f, WorldPanelContainer.transform.position.z), "time", 2f));
        iTween.MoveTo(PlayBackgroundButton, iTween.Hash("position", new Vector3(25.52803f, PlayBackgroundButton.transform.position.y, PlayBackgroundButton.transform.position.z), "time", 3f));
        iTween.MoveTo(GravityTitle, iTween.Hash("position", new Vector3(-25.78998f, GravityTitle.transform.position.y, GravityTitle.transform.position.z), "time", 3f));
        iTween.MoveTo(SheepTitle, iTween.Hash("position", new Vector3(26.49048f, SheepTitle.transform.position.y, SheepTitle.transform.position.z), "time", 3f));
    }

    void Start()
    {
        // Intro slides: each tween keeps y and z and sets only x.
        iTween.MoveTo(PlayBackgroundButton, iTween.Hash("position", new Vector3(2.276600f, PlayBackgroundButton.transform.position.y, PlayBackgroundButton.transform.position.z), "time", 4f));
        iTween.MoveTo(GravityTitle, iTween.Hash("position", new Vector3(-2.576339f, GravityTitle.transform.position.y, GravityTitle.transform.position.z), "time", 2f));
        iTween.MoveTo(SheepTitle, iTween.Hash("position", new Vector3(9.233617f, SheepTitle.transform.position.y, SheepTitle.transform.position.z), "time", 2f));
        // The success screen's Scores button lands on the world screen, as the Play button does.
        if (goToScoresMenu)
        {
            goToScoresMenu = false;
            onPressedPlayButton();
        }
        StartCoroutine(applyGravityToSocialIcons());
    }

    /// <summary>
    /// Lets the social icons fall in turn: after two seconds the Facebook icon gets gravity and a
    /// push, and two seconds later the Twitter icon does. The force has x fixed at -30, while y and
    /// z reuse the icon's current position values.
    /// </summary>
    IEnumerator applyGravityToSocialIcons()
    {
        yield return new WaitForSeconds(2f);
        FacebookIcon.rigidbody.useGravity = true;
        FacebookIcon.rigidbody.AddForce(new Vector3(-30, FacebookIcon.transform.position.y, FacebookIcon.transform.position.z));

        yield return new WaitForSeconds(2f);
        TwitterIcon.rigidbody.useGravity = true;
        TwitterIcon.rigidbody.AddForce(new Vector3(-30, TwitterIcon.transform.position.y, TwitterIcon.transform.position.z));
    }
}
