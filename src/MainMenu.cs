/// <summary>
/// Draws and drives the animated main menu: Start sets up billing, cameras and audio, Update slides
/// the logo down and the button row up over the first seconds, and OnGUI draws the frame, the four
/// buttons and an Escape-triggered quit dialog every GUI pass. Play and Options hand control to
/// another component on the same object by disabling this one and enabling that one. The static
/// helpers ButtonSound and ChangeCamera look scene objects up by name, so those objects must exist
/// when they are called.
/// </summary>
[System.Serializable]
public class MainMenu : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin mySkin;
    public UnityEngine.Texture2D backgroundTexture;
    public UnityEngine.Texture2D fadeL;
    public UnityEngine.Texture2D fadeT;
    public UnityEngine.Texture2D fadeR;
    public UnityEngine.Texture2D logo;
    /// <summary>
    /// Starts at the bottom edge so the button row begins just below the screen and slides up onto
    /// the tile strip.
    /// </summary>
    public float lineHeight = UnityEngine.Screen.height;
    public int logoPos = -180;
    public bool done;
    /// <summary>
    /// Set by Escape and cleared by Deny; while true the quit dialog is drawn on top of the
    /// still-active menu buttons.
    /// </summary>
    private bool popup;
    public virtual void Start()
    {
        string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
        IABAndroid.init(publicKey);
        IABAndroid.startCheckBillingAvailableRequest();
        UnityEngine.GameObject.Find("Garage Camera").camera.enabled = false;
        UnityEngine.GameObject.Find("MainMenu Camera").camera.enabled = true;
        Level.FirstTime();
        UnityEngine.AudioListener.volume = 1;
        // A premium value of 0 turns on the Tester component on this object.
        if (Level.GetPremium() == 0)
            ((Tester)this.GetComponent(typeof(Tester))).enabled = true;
        // -1 is Unity's SleepTimeout.NeverSleep, so the screen stays on while the game runs.
        UnityEngine.Screen.sleepTimeout = -1;
        return;
    }
    public virtual void Update()
    {
        if (!this.done)
        {
            // Mathf.Lerp clamps t to 0..1, so the logo moves from -180 to 20 over the first 2
            // seconds of Time.time and then holds; Time.time counts from game start, so
            // re-enabling the menu later does not replay the slide.
            this.logoPos = (int)UnityEngine.Mathf.Lerp(-180, 20, UnityEngine.Time.time / 2);
            this.lineHeight = UnityEngine.Mathf.Lerp(UnityEngine.Screen.height, UnityEngine.Screen.height - 80, UnityEngine.Time.time / 1);
            // Once both values reach their end points, done stops further updates.
            if (this.logoPos == 20 && this.lineHeight==UnityEngine.Screen.height-80)
                this.done = true;
        }
        return;
    }
    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = this.mySkin;
        // Logo keeps a 320x180 share of a 1280x720 screen; on 1920x1080 it is 480x270.
        int splashWidth = UnityEngine.Screen.width * 320 / 1280;
        int splashHeight = UnityEngine.Screen.height * 180 / 720;
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, 100, UnityEngine.Screen.height), this.fadeL);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, 100), this.fadeT);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width - 100, 0, 100, UnityEngine.Screen.height), this.fadeR);
        System.Int32 counter;
        // Tiles 80-pixel squares along the bottom 80 pixels; the last tile may overhang the right
        // edge.
        for (counter = 0; counter < UnityEngine.Screen.width; counter += 80)
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(counter, UnityEngine.Screen.height - 80, 80, 80), this.backgroundTexture);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - splashWidth / 2, this.logoPos, splashWidth, splashHeight), this.logo);
        float butWidth = 80;
        float butHeight = 80;
        // Integer division splits the width into eighths and buttons are centred on the 1st, 3rd,
        // 5th and 7th; at 1280 wide the centres are 160, 480, 800 and 1120.
        float width = UnityEngine.Screen.width / 8;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(width * 1 - butWidth / 2, this.lineHeight, butWidth, butHeight), UnityEngine.GUIContent.none, UnityEngine.GUI.skin.GetStyle("Play")))
        {
            // Disabling this component stops its OnGUI, so MapChooser becomes the only one
            // drawing.
            MainMenu.ButtonSound();
            ((MainMenu)this.GetComponent(typeof(MainMenu))).enabled = false;
            ((MapChooser)this.GetComponent(typeof(MapChooser))).enabled = true;
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(width * 3 - butWidth / 2, this.lineHeight, butWidth, butHeight), UnityEngine.GUIContent.none, UnityEngine.GUI.skin.GetStyle("Options")))
        {
            MainMenu.ButtonSound();
            ((MainMenu)this.GetComponent(typeof(MainMenu))).enabled = false;
            ((Options)this.GetComponent(typeof(Options))).enabled = true;
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(width * 5 - butWidth / 2, this.lineHeight, butWidth, butHeight), UnityEngine.GUIContent.none, UnityEngine.GUI.skin.GetStyle("Rate")))
        {
            MainMenu.ButtonSound();
            UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.worldrally");
        }
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(width * 7 - butWidth / 2, this.lineHeight, butWidth, butHeight), UnityEngine.GUIContent.none, UnityEngine.GUI.skin.GetStyle("Quit")))
        {
            MainMenu.ButtonSound();
            UnityEngine.Application.Quit();
        }
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            this.popup = true;
        if (this.popup)
        {
            // A 500x150 box centred on screen, with Accept and Deny 100 pixels left and right of
            // centre.
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 250, UnityEngine.Screen.height / 2 - 75, 500, 150), UnityEngine.GUIContent.none);
            UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 150, UnityEngine.Screen.height / 2 - 70, 300, 50), Translate.de("areyousure", Level.GetLang()));
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - butWidth / 2 - 100, UnityEngine.Screen.height / 2 - 20, butWidth, butHeight), UnityEngine.GUIContent.none, UnityEngine.GUI.skin.GetStyle("Accept")))
            {
                MainMenu.ButtonSound();
                UnityEngine.Application.Quit();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - butWidth / 2 + 100, UnityEngine.Screen.height / 2 - 20, butWidth, butHeight), UnityEngine.GUIContent.none, UnityEngine.GUI.skin.GetStyle("Deny")))
            {
                MainMenu.ButtonSound();
                this.popup = false;
            }
        }
        return;
    }
    public static void ButtonSound()
    {
        UnityEngine.GameObject.Find("ButtonSound").audio.Play();
        return;
    }
    /// <summary>
    /// Toggles based on which camera is currently on; the Sun light is off while the garage camera
    /// shows and on while the menu camera shows.
    /// </summary>
    public static void ChangeCamera()
    {
        if (UnityEngine.GameObject.Find("MainMenu Camera").camera.enabled)
        {
            UnityEngine.GameObject.Find("Sun").light.enabled = false;
            UnityEngine.GameObject.Find("MainMenu Camera").camera.enabled = false;
            UnityEngine.GameObject.Find("Garage Camera").camera.enabled = true;
        }
        else
        {
            UnityEngine.GameObject.Find("Sun").light.enabled = true;
            UnityEngine.GameObject.Find("Garage Camera").camera.enabled = false;
            UnityEngine.GameObject.Find("MainMenu Camera").camera.enabled = true;
        }
        return;
    }
    public MainMenu()
    {
    }
}
