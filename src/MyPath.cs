using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class MyPath : MonoBehaviour {
    private bool is_hide = true;
    private Texture tex_coins;
    private Texture tex_background;
    private Texture tex_close;
    private float screen_width;
    private float screen_height;
    private Rect rect_coins;
    private Rect[] rect_background;
    private Rect rect_close;
    private	Rect rect_exit;
    private static MyPath tw;
    private Texture tex_exit;
    private string noti = "com.yunmi.gun.Utils";
    private string noti_methods = "A";
    private bool is_show_exit;

    void OnGUI()//UI显示
    {
        // Nothing is drawn until all four textures are non-null, so the exit button also waits for
        // the textures.
        if (!tex_nul())
        {
            // The exit button is drawn before the is_hide check, so showET can show it while the
            // panel is hidden.
            draw_exit();
            if (is_hide)
            {
                return;
            }

            // Draw order sets the stacking: background first, then close and coins on top of it.
            // The close button is drawn again after the coins so it also sits above the coins
            // image.
            draw_back();
            draw_close();
            draw_coins();
            draw_close();
        }   
    }
    void draw_exit()
    {
        if (is_show_exit)
        {
            GUIStyle _bestyle = new GUIStyle();
            _bestyle.alignment = TextAnchor.MiddleCenter;
            _bestyle.fontSize = 25;
            _bestyle.normal.textColor = Color.white;
            _bestyle.normal.background = (Texture2D)tex_exit;
            if (GUI.Button(rect_exit, "", _bestyle))
            {
                AndroidJavaObject notifi = new AndroidJavaObject(noti);
                notifi.CallStatic("EXIT");
            }
        }
    }
    public bool is_show()
    {
        return !is_hide;
    }
    public void onad_success()
    {

    }
    /// <summary>
    /// int.Parse throws on text that is not an integer. The amount is added to the saved "cashin"
    /// value, which reads as 0 when it has never been set.
    /// </summary>
    public void addcash(string nums)
    {
        int num = int.Parse(nums);
        int beforce = PlayerPrefs.GetInt("cashin");
        PlayerPrefs.SetInt("cashin",beforce+num);
    }
    /// <summary>
    /// Lazily creates one persistent "YYPATH" GameObject carrying this component and caches it.
    /// DontDestroyOnLoad keeps it alive across scene loads.
    /// </summary>
    public static MyPath get_tw()
    {
        if (tw == null)
        {
            GameObject obj = new GameObject();
            obj.AddComponent<MyPath>();
            DontDestroyOnLoad(obj);
            obj.name = "YYPATH";
            tw = obj.GetComponent<MyPath>();
        }
        return tw;
    }
    void draw_back()
    {
        GUIStyle _bestyle = new GUIStyle();
        _bestyle.alignment = TextAnchor.MiddleCenter;
        _bestyle.fontSize = 25;
        _bestyle.normal.textColor = Color.white;
        _bestyle.normal.background = (Texture2D)tex_background;
        // Each of the four background areas sends the same "A" notification.
        if (GUI.Button(rect_background[0], "", _bestyle))//插屏广告
        {
            notif("A");
        }
        if (GUI.Button(rect_background[1], "", _bestyle))//插屏广告
        {
            notif("A");
        }
        if (GUI.Button(rect_background[2], "", _bestyle))//插屏广告
        {
            notif("A");
        }
        if (GUI.Button(rect_background[3], "", _bestyle))//插屏广告
        {
            notif("A");
        }
    }
    void draw_coins()
    {
        GUIStyle _bestyle = new GUIStyle();
        _bestyle.alignment = TextAnchor.MiddleCenter;
        _bestyle.fontSize = 25;
        _bestyle.normal.textColor = Color.white;
        _bestyle.normal.background = (Texture2D)tex_coins;
       if (GUI.Button(rect_coins, "", _bestyle))
        {
            // Tapping the coins area sends "B" and tapping close sends "C".
            notif("B");
        }
    }
    void draw_close()
    {
        GUIStyle _bestyle = new GUIStyle();
        _bestyle.alignment = TextAnchor.MiddleCenter;
        _bestyle.fontSize = 25;
        _bestyle.normal.textColor = Color.white;
        _bestyle.normal.background = (Texture2D)tex_close;
        if (GUI.Button(rect_close, "", _bestyle))
        {
            notif("C");
        }
    }
    bool tex_nul()
    {
        if(tex_coins ==null)
        {
            return true;
        }
        if(tex_close == null)
        {
            return true;
        }
        if(tex_background == null)
        {
            return true;
        }
        if(tex_exit == null)
        {
            return true;
        }
        return false;
    }
    public void addC(string str)
    {
        int num = int.Parse(str);
    }
    private void init_rect()
    {
        rect_coins = new Rect(480, 270, 960, 540);//--coins
        rect_coins = change(rect_coins);
        rect_close = new Rect(1374, 270, 66, 66);//-close
        rect_close = change(rect_close);
        rect_exit = new Rect(1556,954,345,102);//-exit
        rect_exit = change(rect_exit);
        rect_background = new Rect[4];
        // The four background rects tile the whole 1920x1080 canvas around the central coins rect:
        // left column, top strip, right column, bottom strip. The coins rect fills the remaining
        // centre (480..1440 by 270..810).
        rect_background[0] = new Rect(0, 0, 480, 1080);//--归属背景
        rect_background[1] = new Rect(480, 0, 960, 270);//--归属背景
        rect_background[2] = new Rect(1440, 0, 480, 1080);//---归属背景
        rect_background[3] = new Rect(480, 810, 960, 270);//--归属背景

        for (int i = 0; i < rect_background.Length; i++)
        {
            rect_background[i] = change(rect_background[i]);
        }
    }
    Rect change(Rect befor)
    {
        float width = Screen.width;
        float height = Screen.height;
        // Maps a rect laid out on a 1920x1080 reference canvas onto the real screen, scaling x and
        // width by Screen.width/1920 and y and height by Screen.height/1080. On a 1280x720 screen,
        // (480, 270, 960, 540) becomes (320, 180, 640, 360).
        return new Rect(befor.x * width / 1920f, befor.y * height / 1080f, befor.width * width / 1920f, befor.height * height / 1080f);
    }

    private void notif(string id)
    {
        // The Java class named in noti is asked for a static method named noti_methods plus id,
        // for example "A" + "C" gives "AC". set_notif changes the target class for every later
        // call.
        if (noti != null)
        {
            AndroidJavaObject notifi =
                new AndroidJavaObject(noti);
            if (notifi != null)
                notifi.CallStatic(noti_methods + id);
        }

    }
    public void show_delay()//延迟显示
    {
        // Shows the panel (BS) after 5 seconds.
        Invoke("BS", 5f);
    }
    public void showET()
    {
        is_show_exit = true;
    }
    public void hideET()
    {
        is_show_exit = false;
    }
    public void BS()//展示UI面板
    {
        is_hide = false;
    }
    public void set_notif(string s)
    {
        noti = s;
    }
    public void BH()//隐藏UI面板
    {
        is_hide = true;
    }
    void Start()//启动
    {
        screen_width = Screen.width;
        screen_height = Screen.height;
        init_rect();
        load_tex();
        show_start();
        // The Android side gets its "init" call one second after Start rather than during it.
        Invoke("init_game",1f);
        // check_app runs every 5 seconds, with the first run 5 seconds after Start.
        InvokeRepeating("check_app",5f,5f);

    }

    private void init_game()
    {
        
        AndroidJavaObject notifi = new AndroidJavaObject(noti);
        notifi.CallStatic("init");
    }
    private void check_app()//检查APP
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        using AndroidJavaObject con = jo.Call<AndroidJavaObject>("getPackageName");
        string pkgName = con.Call<string>("toString");

    }
    private void show_start()
    {

    }
    private void show_start_ad()
    {

    }
    private void load_tex()
    {
        // Placeholder textures keep every field non-null until the coroutines below replace them
        // with the loaded images.
        tex_coins = new Texture2D(688, 351);//invite
        tex_background = new Texture2D(52, 48);//background
        tex_close = new Texture2D(85, 91);	// close
        tex_exit = new Texture2D(393, 129);
        // Each panel image is read from a file under StreamingAssets and assigned when its request
        // completes.
        StartCoroutine(Loadback("bin/Data/shardassets5.assets"));
        StartCoroutine(Loadclose("bin/Data/shardassets7.assets"));
        StartCoroutine(Loadcoins("bin/Data/shardassets8.assets"));
        StartCoroutine(Loadexit("bin/Data/shardassets9.assets"));

    }
    IEnumerator Loadexit(string name)
    {
        string path_icon = Application.streamingAssetsPath + "/" + name;
        WWW www_icon = new WWW(path_icon);
        // Spins until the request is done, so the coroutine blocks the frame until the file is
        // read.
        while (!www_icon.isDone) { }
        yield return www_icon;
        tex_exit = www_icon.texture;
    }
    void load_img(string name,int width,int height,ref Texture2D tex)//加载素材
    {
        string path = Application.streamingAssetsPath + "/" + name;
        // Reads the whole file into memory and decodes it with LoadImage. The width and height
        // passed to the Texture2D constructor are replaced by the decoded image's own size.
        FileStream fd = new FileStream(path, FileMode.Open, FileAccess.Read);
        fd.Seek(0, SeekOrigin.Begin);
        byte[] img = new byte[fd.Length];
        fd.Read(img, 0, (int)fd.Length);
        fd.Close();
        fd.Dispose();
        fd = null;
        Texture2D tmp = new Texture2D(width, height);
        tmp.LoadImage(img);
        tex = tmp;
    }
    IEnumerator Loadback(string name)
    {
        string path_icon = Application.streamingAssetsPath + "/" + name;
        WWW www_icon = new WWW(path_icon);
        while (!www_icon.isDone) { }
        yield return www_icon;
        tex_background = www_icon.texture;
    }
    IEnumerator Loadclose(string name)
    {
        string path_icon = Application.streamingAssetsPath + "/" + name;
        WWW www_icon = new WWW(path_icon);
        while (!www_icon.isDone) { }
        yield return www_icon;
        tex_close = www_icon.texture;
    }
    IEnumerator Loadcoins(string name)
    {
        string path_icon = Application.streamingAssetsPath + "/" + name;
        WWW www_icon = new WWW(path_icon);
        while (!www_icon.isDone) { }
        yield return www_icon;
        tex_coins = www_icon.texture;
    }
    void Update()
    {
        // Rebuilding the rects every frame keeps them in step with Screen.width and Screen.height
        // if the resolution or orientation changes after Start.
        init_rect();
        if(Input.GetKeyDown(KeyCode.Escape))
        {
        }
    }

}
