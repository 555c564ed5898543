/*
 * Reads touch and mouse input each frame for a first-person shooter and passes it to the motor
 * (aim, move, jump) and the gun handler (shoot, zoom, reload, gun switch, zoom steps). Awake
 * fetches the components; Start then finds and sizes the on-screen button textures, builds screen
 * regions for the virtual sticks, restarts the level timer and places the player at the selected
 * level's standing spot. Update handles the pause page's reset button, sends every left-button
 * press to MovingControls (hide, gun change, pause, close, more, home) and, only while unpaused,
 * hit-tests new touches against the same buttons. OnGUI draws a shoot texture and a countdown
 * built from the level's target time minus the time since ResetTimer, and fails the level when the
 * label reads 00:00. The static flags Gamepause and hideZoomer are shared with other code.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
    /// <summary>
    /// Root of the on-screen controls: the mouse pause path hides it and close shows it again, and
    /// the pause button only works while it is active.
    /// </summary>
    GameObject MobileControlls;
    GameObject healthBar;
    /// <summary>
    /// Static so other code can set it; when it is true, going into hiding first calls
    /// gunHanddle.Zoom once and then clears it.
    /// </summary>
    public static bool hideZoomer;
    // Private memeber data

    private Gun _gun;
    GUITexture BulletReloadBtn;
    GUITexture GunChangeBtn;
    GUITexture ShootingBtn;
    GUITexture ZommingBtn;
    GUITexture _zP;
    GUITexture _zM;
    GUITexture hideMe;
    /// <summary>
    /// True while the player is at the hide spot; each hide press in MovingControls flips it and
    /// moves the player between the two spots.
    /// </summary>
    bool isHide;
    GUITexture closeButton;
    GameObject GunView;
    GameObject TargetMessage;
    bool targetmsgbool;
    GameObject PausePage;
    GUITexture Pause_BG;
    GUITexture Home_BT;
    GUITexture pauseTitle;
    GUITexture Reset;
    GUITexture More_BT;
    GUITexture PuaseButton;
    /// <summary>
    /// Static pause flag, always set together with Time.timeScale 0 and cleared with Time.timeScale
    /// 1; while true, Update skips all touch and stick handling, and the close, more and home
    /// clicks only work while it is set.
    /// </summary>
    public static bool Gamepause;
    GUITexture Blackpatch;
    GUITexture CloseBtn;
    GUITexture timerpatch;

    /// <summary>
    /// Optional texture; OnGUI draws nothing for it when unassigned.
    /// </summary>
    public Texture2D ShootingBt;

    private GunHanddle gunHanddle;

    // Components
    private FPSController FPSmotor;

    // Virtual joysticks
    private TouchScreenVal touchMove;
    private TouchScreenVal touchAim;
    /// <summary>
    /// Bottom-right press region built in Start, tested in Update as a second way to shoot, next to
    /// the shoot button texture.
    /// </summary>
    private TouchScreenVal touchShoot;
    private TouchScreenVal touchZoom;

    /// <summary>
    /// The object iTween moves between each level's standing spot and its hide spot.
    /// </summary>
    GameObject PlayerN;

    void Start()
    {
        // Static values outlive a scene reload, so the flags are reset each time the level starts.
        controlAnimSpeed = false;
        // The Unity object-to-bool test makes the action run only when a gameConfigs instance
        // exists.
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(LoadXML.INGAME_page, LevelSelection.clickedLevel);
        }
        MobileControlls = GameObject.Find("MobileControlls");
        healthBar = GameObject.Find("healthBar");
        hideZoomer = false;
        Gamepause = false;
        Application.targetFrameRate = 60;
        // Left half of the screen feeds both drag-aim and movement; on a 1280x720 screen this is
        // Rect(0, 0, 640, 720).
        touchMove = new TouchScreenVal(new Rect(0, 0, UnityEngine.Screen.width / 2, UnityEngine.Screen.height));
        touchAim = new TouchScreenVal(new Rect(UnityEngine.Screen.width / 2, 0, UnityEngine.Screen.width, UnityEngine.Screen.height));
        // 200-pixel squares measured from the far corner, e.g. on 1280x720 shoot starts at (1080,
        // 520) and zoom at (880, 520).
        touchShoot = new TouchScreenVal(new Rect(UnityEngine.Screen.width - 200, UnityEngine.Screen.height - 200, 200, 200));
        touchZoom = new TouchScreenVal(new Rect(UnityEngine.Screen.width - 400, UnityEngine.Screen.height - 200, 200, 200));

        BulletReloadBtn = GUIUtils.FindAndFit("BulletReloadBtn");
        GunChangeBtn = GUIUtils.FindAndFit("GunChangeBtn");
        ShootingBtn = GUIUtils.FindAndFit("ShootingBtn");
        ZommingBtn = GUIUtils.FindAndFit("ZommingBtn");

        _zP = GameObject.Find("zP").guiTexture;
        // Inset is 3.75% of the width by 6% of the height; on 1280x720 that gives 48 by 43.2
        // pixels.
        _zP.pixelInset = new Rect(0, 0, Screen.width * 0.0375f, Screen.height * 0.06f);

        _zM = GameObject.Find("zM").guiTexture;
        _zM.pixelInset = new Rect(0, 0, Screen.width * 0.0375f, Screen.height * 0.06f);

        hideMe = GameObject.Find("hideMe").guiTexture;
        hideMe.pixelInset = new Rect(0, 0, Screen.width * .1f, Screen.height * .15f);
        PlayerN = GameObject.Find("PlayerN");
        isHide = false;

        Blackpatch = GameObject.Find("Blackpatch").guiTexture;
        Blackpatch.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        Pause_BG = GUIUtils.FindAndFit("Pause_BG");
        CloseBtn = GameObject.Find("CloseBtn").guiTexture;
        CloseBtn.pixelInset = new Rect(0, 0, Screen.width * .1f, Screen.height * .16f);

        Reset = GameObject.Find("Reset").guiTexture;
        Reset.pixelInset = new Rect(0, 0, Screen.width * .17f, Screen.height * .1f);

        // For a GUITexture, x and y of localPosition are fractions of the screen and z orders it
        // among other GUI textures.
        Reset.transform.localPosition = new Vector3(.2f, .4f, 2f);

        Home_BT = GameObject.Find("Home_BT").guiTexture;
        Home_BT.pixelInset = new Rect(0, 0, Screen.width * .17f, Screen.height * .1f);
        Home_BT.transform.localPosition = new Vector3(0, .2f, 2f);

        pauseTitle = GameObject.Find("pauseTitle").guiTexture;
        pauseTitle.pixelInset = new Rect(0, 0, Screen.width * .4f, Screen.height * .22f);

        More_BT = GameObject.Find("More_BT").guiTexture;
        More_BT.pixelInset = new Rect(0, 0, Screen.width * .17f, Screen.height * .1f);
        More_BT.transform.localPosition = new Vector3(.415f, .2f, 2f);

        PuaseButton = GUIUtils.FindAndFit("PuaseButton");

        PausePage = GameObject.Find("PausePage");
        GunView = GameObject.Find("GunView");
               
        // GameObject.Find only returns active objects, so the pause page's buttons are all looked
        // up above, before the page is hidden here.
        PausePage.gameObject.SetActive(false);

        timerpatch = GUIUtils.FindAndFit("timerpatch");

        
        // The countdown in OnGUI measures from this moment.
        ResetTimer();

        // Each level sets a standing spot (playerPos1…) and a hide spot (playerPos2…) whose y is
        // lower in every case; the player starts at the standing spot.
        switch (LevelSelection.clickedLevel) { 
            case 1:
                playerPos1 = new Vector3(-11f, 8.95f, -4.96f);
                playerPos2 = new Vector3(-11f, 8.39f, -4.96f);
                PlayerN.transform.position = new Vector3(playerPos1.x, playerPos1.y, playerPos1.z);
                UnityEngine.Debug.Log("in 1");
                break;
            case 2:
                playerPos1_2 = new Vector3(-16.29f, 36.33f, 92.28f);
                playerPos2_2 = new Vector3(-16.2f, 33.12f, 90.8f);
                PlayerN.transform.position = new Vector3(playerPos1_2.x, playerPos1_2.y, playerPos1_2.z);
                UnityEngine.Debug.Log("in 2");
                break;
            case 3:
                playerPos1_3 = new Vector3(104.11f, 39.9f, -7.3f);
                playerPos2_3 = new Vector3(104.97f, 39.2f, -7.41f);
                PlayerN.transform.position = new Vector3(playerPos1_3.x, playerPos1_3.y, playerPos1_3.z);
                break;
            case 4:
                playerPos1_4 = new Vector3(-39.11f, 29.2f, 17.55f);
                playerPos2_4 = new Vector3(-39.11f, 27.2f, 17.55f);
                PlayerN.transform.position = new Vector3(playerPos1_4.x, playerPos1_4.y, playerPos1_4.z);
                break;
            case 5:
                playerPos1_5 = new Vector3(31.93f, 32.25f, -9.9f);
                playerPos2_5 = new Vector3(31.93f, 31.2f, -9.9f);
                PlayerN.transform.position = new Vector3(playerPos1_5.x, playerPos1_5.y, playerPos1_5.z);
                break;
            case 6:
                playerPos1_6 = new Vector3(40.84f, 46.92f, -1.57f);
                playerPos2_6 = new Vector3(40.84f, 45.9f, -1.57f);
                PlayerN.transform.position = new Vector3(playerPos1_6.x, playerPos1_6.y, playerPos1_6.z);
                break;
            case 7:
                playerPos1_7 = new Vector3(43f, 25.75f, -3.71f);
                playerPos2_7 = new Vector3(43f, 24.95f, -3.71f);
                PlayerN.transform.position = new Vector3(playerPos1_7.x, playerPos1_7.y, playerPos1_7.z);
                break;
            case 8:
                playerPos1_8 = new Vector3(-39.11f, 29.2f, 17.55f);
                playerPos2_8 = new Vector3(-39.11f, 27.2f, 17.55f);
                PlayerN.transform.position = new Vector3(playerPos1_8.x, playerPos1_8.y, playerPos1_8.z);
                break;
            case 9:
                playerPos1_9 = new Vector3(-16.29f, 36.33f, 92.28f);
                playerPos2_9 = new Vector3(-16.2f, 33.12f, 90.8f);
                PlayerN.transform.position = new Vector3(playerPos1_9.x, playerPos1_9.y, playerPos1_9.z);
                UnityEngine.Debug.Log("in 9");
                break;
            case 10:
                playerPos1_10 = new Vector3(43f, 25.75f, -3.71f);
                playerPos2_10 = new Vector3(43f, 24.95f, -3.71f);
                PlayerN.transform.position = new Vector3(playerPos1_10.x, playerPos1_10.y, playerPos1_10.z);
                break;
                // Other level numbers reuse level 1's fields, but MovingControls has no default
                // case, so the hide button does nothing on those levels.
                default:
                playerPos1 = new Vector3(-31.93f, 32.25f, -10.37f);
                playerPos2 = new Vector3(-31.93f, 31.95f, -10.37f);
                PlayerN.transform.position = new Vector3(playerPos1.x, playerPos1.y, playerPos1.z);
                UnityEngine.Debug.Log("in 1");
                break;
        
        }
    }

    void Awake()
    {
        Menu.frommenu = false;
        // Awake runs before Start and Update, so these references are ready once input handling
        // begins.
        FPSmotor = GetComponent<FPSController>();
        gunHanddle = GetComponent<GunHanddle>();
        // The gun is searched among the children of the GunHanddle's object.
        _gun = gunHanddle.GetComponentInChildren<Gun>();

    }

    void Update()
    {
        // Reset sits on the pause page, so activeInHierarchy is only true while that page is
        // shown; time scale is set back to 1 because it carries over to the loaded scene; level 3,
        // for example, loads "LEVEL3".
        if (Reset.GetScreenRect().Contains(Input.mousePosition) && Reset.gameObject.activeInHierarchy && Input.GetMouseButtonDown(0))
        {
            PausePage.gameObject.SetActive(false);

            Time.timeScale = 1;
            print("ResetButton..");
            Loading.levelName = "LEVEL"+LevelSelection.clickedLevel;
            Application.LoadLevel(Loading.levelName);
        }
        // Runs whether or not the game is paused, which is what lets the pause-page buttons
        // respond to clicks.
        if (Input.GetMouseButtonDown(0))
        {
            MovingControls(Input.mousePosition);

        }

        // Everything below, including the sticks, aim, move and jump, is skipped while paused.
        if (!Gamepause)
        {
            Input.multiTouchEnabled = true;

        foreach (Touch touch in Input.touches)
        {
            // Looks up the touch's index by fingerId, so each new touch is hit-tested once per
            // frame.
            for (int i =0; i < Input.touchCount; i++)
            {
                if (touch.phase == TouchPhase.Began && touch.fingerId == Input.GetTouch(i).fingerId)
                {
                    Rect shootingBtnRect = ShootingBtn.GetScreenRect();
                    // Shooting by touch is also blocked whenever time is stopped.
                    if (shootingBtnRect.Contains(Input.GetTouch(i).position) && Time.timeScale>0f)
                    {
                        gunHanddle.Shoot();
                    }
                    Rect zoomBtnRect = ZommingBtn.GetScreenRect();
                    if (zoomBtnRect.Contains(Input.GetTouch(i).position))
                    {
                        gunHanddle.Zoom();
                    }
                    Rect reloadBtnRect = BulletReloadBtn.GetScreenRect();
                    if (reloadBtnRect.Contains(Input.GetTouch(i).position))
                    {
                        gunHanddle.Reload();
                    }
                    Rect ZP = _zP.GetScreenRect();
                    if (ZP.Contains(Input.GetTouch(i).position))
                    {
                        gunHanddle.ZoomAdjust(1);
                    }
                    Rect ZM = _zM.GetScreenRect();
                    if (ZM.Contains(Input.GetTouch(i).position))
                    {
                        gunHanddle.ZoomAdjust(-1);
                    }
                    Rect changeGunRect = GunChangeBtn.GetScreenRect();


                    // Switching needs more than one gun available.
                    if (changeGunRect.Contains(Input.GetTouch(i).position)  && SelectGun.Guncount>1)
                    {
                        gunHanddle.SwitchGun();
                    }
                
                    Rect pauseRect = PuaseButton.GetScreenRect();

                   // Unlike the mouse path in MovingControls, this touch path leaves the controls shown.
                   if (pauseRect.Contains(Input.GetTouch(i).position) && MobileControlls.activeInHierarchy)
                    {
                        UnityEngine.Debug.Log(MobileControlls.activeInHierarchy + " set active");
                        PausePage.gameObject.SetActive(true);
                        // Same pairing of timeScale and Gamepause as the mouse pause path.
                        Time.timeScale = 0f;
                        Gamepause = true;
                    }
                }
            }
        }
        // A drag in the left half aims, scaled by 2 when zoomed and by 0.25 otherwise; a drag of
        // (10, 4) becomes (20, 8) or (2.5, 1).
        Vector2 moveDirection = touchMove.OnDragDirection(true);
        if (gunHanddle.ZoomState())
        {
            FPSmotor.Aim(moveDirection * 2);
        }
        else
        {
            FPSmotor.Aim(moveDirection * .25f);
        }

        // The same left-half region also moves the player: touch x maps to x and touch y to
        // forward z, with no vertical part.
        Vector2 touchDirection = touchMove.OnTouchDirection(false);
        FPSmotor.Move(new Vector3(touchDirection.x, 0, touchDirection.y));

        // Jump reads the "Jump" button from Unity's input settings each frame.
        FPSmotor.Jump(Input.GetButton("Jump"));

        // These regions fire on a press, in addition to the button-texture checks above.
        if (touchShoot.OnTouchPress())
        {
            gunHanddle.Shoot();
        }

        if (touchZoom.OnTouchPress())
        {
            gunHanddle.Zoom();
        }
    }
 }
  

    /// <summary>
    /// Static so other code can restart the countdown; Time.time is scaled time, so the countdown
    /// freezes while timeScale is 0.
    /// </summary>
    public static void ResetTimer()   
    {
        startTime = Time.time;
    }
    void OnGUI()
    {
        // Subtracting negative multiples moves the button right of and below the centre; on
        // 1280x720, size is 113.76 and the texture lands at about (918.7, 414.4).
        if (ShootingBt)
        {
            float buttonSize = Screen.height * 0.158f;
            UnityEngine.GUI.DrawTexture(new Rect(
                Screen.width * 0.5f - buttonSize*-2.45f,
                Screen.height * 0.5f - buttonSize*-0.478f,
                buttonSize,
                buttonSize),
                ShootingBt);
        }
        // Read from LevelTarget on every GUI pass, so a change to the target time takes effect
        // immediately.
        initTime = LevelTarget.TargetTime;
        myStyle.font = myFont;
        myStyle.normal.textColor = Color.cyan;
        myStyle.fontSize = (35);

        // Example: target 120 s and 45.4 s elapsed gives Round(74.6) = 75, shown as 01:15.
        float guiTime = Time.time - startTime;
        totalTime = (int)Mathf.Round(initTime - guiTime);
        displayMinutes = totalTime / 60;
        displaySeconds = totalTime % 60;
        timstring = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
        // Publishes the split minutes and seconds to timerClass's static fields.
        timerClass.minuteRemaining = displayMinutes;
        timerClass.timeRemaining = displaySeconds;
        restSeconds = countDownSeconds - guiTime;

        roundedRestSeconds = Mathf.CeilToInt(restSeconds);

        // The timer label is hidden while paused.
        if (Gamepause == false)
        {
            GUI.Label(new Rect((Screen.width / 2.22f), UnityEngine.Screen.height / 15f, Screen.width / 3, Screen.height / 3), timstring, myStyle);
        }
        // Level_Fail is called on every OnGUI pass in which the rounded remaining time is exactly
        // zero.
        if (timstring == "00:00")
        {
            LevelFail.mee.Level_Fail();
        }
    }
    /// <summary>
    /// Each button test is independent, so a click inside several overlapping buttons triggers each
    /// of them.
    /// </summary>
    void MovingControls(Vector2 position)
    {
        if (hideMe.GetScreenRect().Contains(position))
        {


            // Hiding, only for levels 1–10, turns off the zoom if hideZoomer is set, steps the
            // zoom down by 3 and moves the player to the hide spot; pressing again moves the
            // player back to the standing spot.
            switch (LevelSelection.clickedLevel) { 
                case 1:
                if (isHide == false)
                {
                    if (hideZoomer)
                    {
                        gunHanddle.Zoom();
                        hideZoomer = false;
                    }
                    gunHanddle.ZoomAdjust(-3);
                    // The iTween move takes one second with no delay; levelScript.isHiding is kept
                    // equal to isHide.
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos2.x, "y", playerPos2.y, "z", playerPos2.z, "time", 1, "delay", 0));
                    isHide = true;
                    levelScript.isHiding = true;
                }
                else
                {
                    isHide = false;
                    levelScript.isHiding = false;
                    // Leaving the hide spot makes no zoom calls.
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos1.x, "y", playerPos1.y, "z", playerPos1.z, "time", 1, "delay", 0));
                }
                    break;
                case 2:
                UnityEngine.Debug.Log("hide in 2");
                if (isHide == false)
                {
                    if (hideZoomer)
                    {
                        gunHanddle.Zoom();
                        hideZoomer = false;
                    }
                    gunHanddle.ZoomAdjust(-3);
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos2_2.x, "y", playerPos2_2.y, "z", playerPos2_2.z, "time", 1, "delay", 0));
                    isHide = true;
                    levelScript.isHiding = true;
                }
                else
                {
                    isHide = false;
                    levelScript.isHiding = false;
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos1_2.x, "y", playerPos1_2.y, "z", playerPos1_2.z, "time", 1, "delay", 0));
                }
                break;
                case 3:
                UnityEngine.Debug.Log("hide in 3");
                if (isHide == false)
                {
                    if (hideZoomer)
                    {
                        gunHanddle.Zoom();
                        hideZoomer = false;
                    }
                    gunHanddle.ZoomAdjust(-3);
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos2_3.x, "y", playerPos2_3.y, "z", playerPos2_3.z, "time", 1, "delay", 0));
                    isHide = true;
                    levelScript.isHiding = true;
                }
                else
                {
                    isHide = false;
                    levelScript.isHiding = false;
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos1_3.x, "y", playerPos1_3.y, "z", playerPos1_3.z, "time", 1, "delay", 0));
                }
                break;
                case 4:
                UnityEngine.Debug.Log("hide in 4");
                if (isHide == false)
                {
                    if (hideZoomer)
                    {
                        gunHanddle.Zoom();
                        hideZoomer = false;
                    }
                    gunHanddle.ZoomAdjust(-3);
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos2_4.x, "y", playerPos2_4.y, "z", playerPos2_4.z, "time", 1, "delay", 0));
                    isHide = true;
                    levelScript.isHiding = true;
                }
                else
                {
                    isHide = false;
                    levelScript.isHiding = false;
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos1_4.x, "y", playerPos1_4.y, "z", playerPos1_4.z, "time", 1, "delay", 0));
                }
                break;
                case 5:
                UnityEngine.Debug.Log("hide in 5");
                if (isHide == false)
                {
                    if (hideZoomer)
                    {
                        gunHanddle.Zoom();
                        hideZoomer = false;
                    }
                    gunHanddle.ZoomAdjust(-3);
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos2_5.x, "y", playerPos2_5.y, "z", playerPos2_5.z, "time", 1, "delay", 0));
                    isHide = true;
                    levelScript.isHiding = true;
                }
                else
                {
                    isHide = false;
                    levelScript.isHiding = false;
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos1_5.x, "y", playerPos1_5.y, "z", playerPos1_5.z, "time", 1, "delay", 0));
                }
                break;
                case 6:
                UnityEngine.Debug.Log("hide in 6");
                if (isHide == false)
                {
                    if (hideZoomer)
                    {
                        gunHanddle.Zoom();
                        hideZoomer = false;
                    }
                    gunHanddle.ZoomAdjust(-3);
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos2_6.x, "y", playerPos2_6.y, "z", playerPos2_6.z, "time", 1, "delay", 0));
                    isHide = true;
                    levelScript.isHiding = true;
                }
                else
                {
                    isHide = false;
                    levelScript.isHiding = false;
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos1_6.x, "y", playerPos1_6.y, "z", playerPos1_6.z, "time", 1, "delay", 0));
                }
                break;
                case 7:
                UnityEngine.Debug.Log("hide in 7");
                if (isHide == false)
                {
                    if (hideZoomer)
                    {
                        gunHanddle.Zoom();
                        hideZoomer = false;
                    }
                    gunHanddle.ZoomAdjust(-3);
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos2_7.x, "y", playerPos2_7.y, "z", playerPos2_7.z, "time", 1, "delay", 0));
                    isHide = true;
                    levelScript.isHiding = true;
                }
                else
                {
                    isHide = false;
                    levelScript.isHiding = false;
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos1_7.x, "y", playerPos1_7.y, "z", playerPos1_7.z, "time", 1, "delay", 0));
                }
                break;
                case 8:
                UnityEngine.Debug.Log("hide in 8");
                if (isHide == false)
                {
                    if (hideZoomer)
                    {
                        gunHanddle.Zoom();
                        hideZoomer = false;
                    }
                    gunHanddle.ZoomAdjust(-3);
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos2_8.x, "y", playerPos2_8.y, "z", playerPos2_8.z, "time", 1, "delay", 0));
                    isHide = true;
                    levelScript.isHiding = true;
                }
                else
                {
                    isHide = false;
                    levelScript.isHiding = false;
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos1_8.x, "y", playerPos1_8.y, "z", playerPos1_8.z, "time", 1, "delay", 0));
                }
                break;
                case 9:
                UnityEngine.Debug.Log("hide in 9");
                if (isHide == false)
                {
                    if (hideZoomer)
                    {
                        gunHanddle.Zoom();
                        hideZoomer = false;
                    }
                    gunHanddle.ZoomAdjust(-3);
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos2_9.x, "y", playerPos2_9.y, "z", playerPos2_9.z, "time", 1, "delay", 0));
                    isHide = true;
                    levelScript.isHiding = true;
                }
                else
                {
                    isHide = false;
                    levelScript.isHiding = false;
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos1_9.x, "y", playerPos1_9.y, "z", playerPos1_9.z, "time", 1, "delay", 0));
                }
                break;
                case 10:
                UnityEngine.Debug.Log("hide in 10");
                if (isHide == false)
                {
                    if (hideZoomer)
                    {
                        gunHanddle.Zoom();
                        hideZoomer = false;
                    }
                    gunHanddle.ZoomAdjust(-3);
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos2_10.x, "y", playerPos2_10.y, "z", playerPos2_10.z, "time", 1, "delay", 0));
                    isHide = true;
                    levelScript.isHiding = true;
                }
                else
                {
                    isHide = false;
                    levelScript.isHiding = false;
                    iTween.MoveTo(PlayerN.gameObject, iTween.Hash("x", playerPos1_10.x, "y", playerPos1_10.y, "z", playerPos1_10.z, "time", 1, "delay", 0));
                }
                break;
            
            }
        }


        // Same gun-switch rule as the touch path.
        Rect changeGunRect = GunChangeBtn.GetScreenRect();
        if (changeGunRect.Contains(position) && SelectGun.Guncount>1)
        {
            gunHanddle.SwitchGun();
        }
        // Undoes everything the mouse pause path hid and restarts time.
        if (CloseBtn.GetScreenRect().Contains(position) && Gamepause == true)
        {
            MobileControlls.SetActive(true);
            this.healthBar.SetActive(true);
            PausePage.gameObject.SetActive(false);
            Time.timeScale = 1f;
            Gamepause = false;
            GunView.SetActive(true);
        }
        // Requiring visible controls stops a second click from re-pausing while the page is open;
        // this path also hides the controls, health bar and gun view and calls Zoom.
        if (PuaseButton.GetScreenRect().Contains(position) && Gamepause == false && MobileControlls.activeInHierarchy)
        {
            MobileControlls.SetActive(false);
            this.healthBar.SetActive(false);
            PausePage.gameObject.SetActive(true);
            Time.timeScale = 0f;
            Gamepause = true;
            GunView.SetActive(false);
            print("PuaseButton..");
            gunHanddle.Zoom();
        }
        // Only answers while the pause page is up.
        if (More_BT.GetScreenRect().Contains(position) && Gamepause == true)
        {
            UnityEngine.Debug.Log("More Game");
            gameConfigs.moreGames();
        }
        if (Home_BT.GetScreenRect().Contains(position) && Gamepause == true)
        {
            // Time scale is restored before loading, because it would otherwise carry a stopped
            // game into the menu scene.
            Time.timeScale = 1f;
            Gamepause = false;
            Application.LoadLevel("Menu");
            print("Home_BTButton..");
        }
    }

    /// <summary>
    /// playerPos1 and playerPos2 serve both level 1 and the default case in Start.
    /// </summary>
    Vector3 playerPos1;
    Vector3 playerPos1_2;
    Vector3 playerPos1_3;
    Vector3 playerPos1_4;
    Vector3 playerPos1_5;
    Vector3 playerPos1_6;
    Vector3 playerPos1_7;
    Vector3 playerPos1_8;
    Vector3 playerPos1_9;
    Vector3 playerPos1_10;
    Vector3 playerPos2;
    Vector3 playerPos2_2;
    Vector3 playerPos2_3;
    Vector3 playerPos2_4;
    Vector3 playerPos2_5;
    Vector3 playerPos2_6;
    Vector3 playerPos2_7;
    Vector3 playerPos2_8;
    Vector3 playerPos2_9;
    Vector3 playerPos2_10;
    /// <summary>
    /// Static flag that Start resets to false at each level start.
    /// </summary>
    public static bool controlAnimSpeed;
    Font myFont;
    /// <summary>
    /// Static copy of LevelTarget.TargetTime, refreshed on each OnGUI call.
    /// </summary>
    public static float initTime;
    private int totalTime;
    GUIStyle myStyle = new GUIStyle();
    string timstring;
    /// <summary>
    /// Static so the static ResetTimer can set it; OnGUI subtracts it from Time.time.
    /// </summary>
    public static float startTime;

    /// <summary>
    /// Static results of the countdown step in OnGUI, refreshed on every GUI pass.
    /// </summary>
    public static float restSeconds;
    public static int roundedRestSeconds;
    int displaySeconds;
    int displayMinutes;
    int countDownSeconds;
    string text;
}
