// The host's scenes, built in code as the engine would load them: only the objects, components and
// references that the scripts look up or are handed, with the values an inspector would hold.
// Sprites and clips are blank placeholders named after what they show or sound like.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The order of Guns is the gun index everywhere: the shot sounds, the shop's gun sprites and
    /// rows, and each hero's weapons and bullets all follow it.
    /// </summary>
    public static readonly string[] Guns = { "Pistol", "Uzi", "Shotgun", "Rocket" };
    public static readonly string[] Boosts = { "Ammo", "Magnet", "Health" };

    /// <summary>
    /// Register must run before any scene is built, because GamePlay's layer lookups need names 8
    /// to 11. The scene numbers 0 to 3 are the ones Engine.Start and scene loads use, with
    /// Host.Start loading 0.
    /// </summary>
    public static void Register()
    {
        Engine.LayerNames[8] = "BodyPlayer";
        Engine.LayerNames[9] = "BodyEnemy";
        Engine.LayerNames[10] = "Target";
        Engine.LayerNames[11] = "Wall";
        Engine.RegisterScene(0, "Splash", Splash);
        Engine.RegisterScene(1, "Home", Home);
        Engine.RegisterScene(2, "Map", Map);
        Engine.RegisterScene(3, "GamePlay", GamePlay);
    }

    // ---- scene 0: the splash, and what lives across scenes ----
    static void Splash()
    {
        Obj("Redirect").AddComponent<Redirect>();

        GameObject audio = Obj("AudioManager");
        AudioManager sound = audio.AddComponent<AudioManager>();
        // Shot clips are named after the lowercased gun names in Guns order, for example
        // "pistol_shot" and "rocket_shot".
        sound.gunSounds = Guns.Select(g => new AudioClip(g.ToLower() + "_shot")).ToArray();
        sound.meeled1Sound = new AudioClip("stick_hit");
        sound.playerDieSound = Clips("hero_hurt", "hero_die");
        sound.zombieAttackSound = Clips("zombie_attack_1", "zombie_attack_2");
        sound.zombieRaiseSound = new AudioClip("zombie_rise");
        sound.zombieDieSound = new AudioClip("zombie_die");
        sound.bombExplosion = new AudioClip("explosion");
        sound.coinAddSound = new AudioClip("coin");
        sound.outOfBullet = new AudioClip("out_of_ammo");
        sound.click = new AudioClip("click");
        // Each sound channel is its own AudioSource on a named child of AudioManager.
        sound.characterAttack = Source(audio, "CharacterAttack");
        sound.playerGetHurt = Source(audio, "PlayerGetHurt");
        sound.zombieDead = Source(audio, "ZombieDead");
        sound.zombieAttack = Source(audio, "ZombieAttack");
        sound.zombieRaise = Source(audio, "ZombieRaise");
        sound.coinAdd = Source(audio, "CoinAdd");
        sound.explosion = Source(audio, "Explosion");
        sound.uiClick = Source(audio, "UIClick");
        sound.mainmusic = Source(audio, "MainMusic");
        sound.hellicopters = Source(audio, "Helicopters");
        // hellicopter is the object of the Helicopters source, switched off at the start.
        sound.hellicopter = sound.hellicopters.gameObject;
        sound.hellicopter.SetActive(false);

        Obj("UIState").AddComponent<UIState>();
        // These sprite names are the same strings that GamePlay gives zombies, bosses and tanks as
        // target names.
        Obj("MisionSprite").AddComponent<MisionSprite>().missionSprite =
            Sprites("CASH", "CLOCK", "COINS", "FLAG", "GAS_BOXES", "GREEN_BOXS", "GREEN_COINS", "ZOMBIES", "BOSS");
        ShopSprite shop = Obj("ShopSprite").AddComponent<ShopSprite>();
        shop.heroSprite = Sprites("Tommy", "Marry");
        shop.gunSprite = Sprites(Guns);
        shop.itemSprite = Sprites(Boosts);
        shop.purchaseIcon = Sprites("CashIcon", "CoinIcon");
        Obj("CustomMoreGames").AddComponent<CustomMoreGames>();
        Obj("GameAdds").AddComponent<GameAdds>();
    }

    // ---- scene 1: home ----
    static void Home()
    {
        GameObject canvas = Ui("HomeCanvas", null);
        canvas.AddComponent<Canvas>();
        GameObject menu = Ui("MainMenu", canvas);
        // firstscenescprt holds the menu and both panels; each button reaches it through its wire.
        firstscenescprt home = menu.AddComponent<firstscenescprt>();
        Button("PlayButton", menu, home);
        Button("HelpButton", menu, home);
        Button("SettingsButton", menu, home);
        Button("RateButton", menu, home);

        home.helppanels = Ui("HelpPanel", canvas, false);
        Label("HelpText", home.helppanels, "Move with the joystick, hold fire to shoot, finish the mission");
        Button("CloseHelp", home.helppanels, home);
        home.Exitpanel = Ui("ExitPanel", canvas, false);
        Label("ExitText", home.Exitpanel, "Do you want to exit?");
        Button("ExitYes", home.Exitpanel, home);
        Button("ExitNo", home.Exitpanel, home);
        Button("MoreGames", home.Exitpanel, home);

        GameObject settings = Ui("SettingsMenu", canvas);
        // The settings object carries the Animator that firstscenescprt drives through `anim`,
        // with the states idle, down and up.
        home.anim = settings.AddComponent<Animator>();
        home.anim.AddState("idle");
        home.anim.AddState("down");
        home.anim.AddState("up");
        Setting setting = settings.AddComponent<Setting>();
        setting.musicon = new Sprite("MusicOn");
        setting.musicoff = new Sprite("MusicOff");
        // Musicbuttonon is the music button's Image, which Setting can swap between the on and off
        // sprites.
        setting.Musicbuttonon = Button("MusicButton", settings, setting).GetComponent<Image>();

        // RatePanel starts inactive and is kept in no field; only its SendMail buttons refer to
        // it.
        GameObject rate = Ui("RatePanel", canvas, false);
        SendMail mail = rate.AddComponent<SendMail>();
        Label("RateText", rate, "Enjoying the game? Rate us or send us a mail");
        Button("EmailButton", rate, mail);
        Button("StarButton", rate, mail);
        Button("CloseRate", rate, mail);

        // The sign is a plain sprite object at world (6, 3), outside the canvas.
        GameObject pendulum = Obj("Pendulum", null, 6, 3);
        pendulum.AddComponent<SpriteRenderer>().sprite = new Sprite("HangingSign");
        pendulum.AddComponent<IxnoTix.MovePendulum>();
    }

    // ---- helpers ----

    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        // Passing false to SetParent keeps local values, so x and y are always relative to the
        // parent and z is always 0. Activation is set last.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    public static GameObject Ui(string name, GameObject parent, bool active = true, float x = 0, float y = 0)
    {
        // Obj places the object at the origin first; x and y are applied only once the
        // RectTransform is in place.
        GameObject go = Obj(name, parent, 0, 0, active);
        go.AddComponent<RectTransform>();
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    public static Text Label(string name, GameObject parent, string text = "")
    {
        // A label is always created active.
        Text label = Ui(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static Image Picture(string name, GameObject parent, string sprite = null, bool active = true)
    {
        Image image = Ui(name, parent, active).AddComponent<Image>();
        // Without a sprite name, the Image keeps no sprite.
        if (sprite != null) image.sprite = new Sprite(sprite);
        return image;
    }

    // A button; its clicks reach the wired script when the button's object holds none of its own.
    public static GameObject Button(string name, GameObject parent, MonoBehaviour wiredTo = null, bool active = true)
    {
        // The button's image shows a sprite named after the button itself. The wire is stored in
        // Host.Wires, keyed by that object.
        GameObject go = Picture(name, parent, name, active).gameObject;
        go.AddComponent<Button>();
        if (wiredTo != null) Host.Wires[go] = wiredTo;
        return go;
    }

    static AudioSource Source(GameObject parent, string name)
    {
        return Obj(name, parent).AddComponent<AudioSource>();
    }

    /// <summary>
    /// Each name gives one clip or sprite, in the order given.
    /// </summary>
    static AudioClip[] Clips(params string[] names) { return names.Select(n => new AudioClip(n)).ToArray(); }
    public static Sprite[] Sprites(params string[] names) { return names.Select(n => new Sprite(n)).ToArray(); }
}
