// The scenes, built in code with the values that the scripts expect; art is blank sprites, audio clips named placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Levels get their indexes in the order they are added: 0 is the game that Host starts with, 1
    /// the tween demos. SetAxis takes the negative key first, then the positive.
    /// </summary>
    public static void Register()
    {
        Application.levels.Add(LoadGame);
        Application.levels.Add(LoadTweenDemos);
        Input.SetAxis("Horizontal", KeyCode.A, KeyCode.D);
        Input.SetAxis("Horizontal2", KeyCode.LeftArrow, KeyCode.RightArrow);
        // down keys only: the up keys also jump, and both held would cancel out
        Input.SetAxis("VerticalP1", KeyCode.S, KeyCode.None);
        Input.SetAxis("VerticalP2", KeyCode.DownArrow, KeyCode.None);
        // GetButtonDown reads only an axis's positive key, so each jump key sits on the positive
        // side with None opposite.
        Input.SetAxis("JumpP1", KeyCode.None, KeyCode.W);
        Input.SetAxis("JumpP2", KeyCode.None, KeyCode.UpArrow);
    }

    static void LoadGame()
    {
        // The root stays inactive while it is assembled and is switched on at the end, after every
        // reference below is set.
        GameObject root = new GameObject("Game");
        root.SetActive(false);
        Transform prefabs = Make("Prefabs", root.transform).transform;
        // Prefabs is inactive, so everything under it is a template, the whole Stage included;
        // Stage is handed to GameScreen as gamePrefab below.
        prefabs.gameObject.SetActive(false);
        Transform stage = Make("Stage", prefabs).transform;
        stage.gameObject.AddComponent<AudioSource>();
        Stagemanager stagemanager = stage.gameObject.AddComponent<Stagemanager>();
        stagemanager.BG = Clip("BG");
        stagemanager.laserShot = Clip("laserShot");
        stagemanager.ReadyFight = Label("ReadyFight", prefabs, "Ready... Fight!", 0, 5).gameObject;
        Text timer = Label("Timer", stage, "", 0, 8);
        timer.gameObject.AddComponent<CountDownTimer>().timer = timer;

        // With the layer list in LayerMask this is 1. The same layer marks the floor, the one-way
        // platform and both moving platforms.
        int terrain = LayerMask.NameToLayer("Terrain");
        Make("Floor", stage, 0, -0.5f, 20, 1, true).layer = terrain;
        // The one-way platform spans y 1.8 to 2.0. UnderZone covers 0.3 to 1.75 just below it and
        // TopZone 2.0 to 3.0 just above it, and both triggers get the platform's collider.
        GameObject oneWay = Make("OneWay", stage, 0, 1.9f, 2, 0.2f, true);
        oneWay.layer = terrain;
        Make("UnderZone", stage, 0, 1.025f, 2, 1.45f).AddComponent<PlatformTrigger>().platform1 = oneWay.GetComponent<BoxCollider2D>();
        Make("TopZone", stage, 0, 2.5f, 2, 1).AddComponent<PlatformTriggerDown>().platform = oneWay.GetComponent<BoxCollider2D>();
        PlatformMover falling = Platform(stage, "Falling", -6, terrain);
        falling.falls = true;
        falling.gravityScaleFactor = 1;
        PlatformMover moving = Platform(stage, "Moving", 6, terrain);
        moving.moves = true;
        moving.direction = -3;

        // The bullet template is a 0.2 box tagged projectile with a Rigidbody2D, so the physics
        // step moves it by its velocity.
        GameObject bullet = Make("Bullet", prefabs, 0, 0, 0.2f, 0.2f, true);
        bullet.tag = "projectile";
        bullet.AddComponent<Rigidbody2D>();
        // The arguments after x are the bullet count and the reload time, so the machine gun holds
        // 5 shots and reloads in 0.1 s.
        Pickup<Gun>(stage, "Gun", -5, 6, 0.5f, bullet);
        Pickup<Shotgun>(stage, "Shotgun", 0, 4, 1, bullet);
        Pickup<Machinegun>(stage, "Machinegun", 5, 5, 0.1f, bullet);
        // The 20-wide floor runs from x -10 to 10 with its top at 0. The 1x1 pit and laser boxes
        // fill the last unit at each end and rest on it.
        Make("Pit", stage, -9.5f, 0.5f, 1, 1, true).tag = "pit";
        Make("Laser", stage, 9.5f, 0.5f, 1, 1, true).tag = "laser";
        GameObject gears = Make("Gears", stage, 0, 6, drawn: true);
        gears.AddComponent<Animator>();
        gears.AddComponent<Gears>();

        GameObject[] particles = { Make("DeathParticle", prefabs, 0, 0.6f, drawn: true), Make("MiddleDeathParticle", prefabs, drawn: true) };
        Player(stage, prefabs, "Player1", -3, 1, KeyCode.W, KeyCode.Space, KeyCode.S, particles);
        Player(stage, prefabs, "Player2", 3, -1, KeyCode.UpArrow, KeyCode.Return, KeyCode.DownArrow, particles);

        GameObject screens = Make("ScreenManager", root.transform);
        // MainMenu opens first. GameScreen and ControlsScreen are made with hidePreviousScreen
        // set; the menu, the pause screen and the popup are made without it.
        screens.AddComponent<ScreenManager>().openingScreen = Screen<MainMenu>(screens, false);
        Screen<GameScreen>(screens, true).gamePrefab = stage.gameObject;
        Screen<ControlsScreen>(screens, true);
        Screen<PauseScreen>(screens, false);
        Popup popup = Screen<Popup>(screens, false);
        popup.messageTextField = Label("Message", popup.transform, "", 0, 1);
        root.SetActive(true);
    }

    /// <summary>
    /// The demos are built the same way, under an inactive root that is switched on at the end.
    /// CubeA starts at x -3, CubeB at the origin and the sequence target at x 3.
    /// </summary>
    static void LoadTweenDemos()
    {
        GameObject root = new GameObject("TweenDemos");
        root.SetActive(false);
        Basics basics = Make("Basics", root.transform).AddComponent<Basics>();
        basics.cubeA = Make("CubeA", root.transform, -3, 0, drawn: true).transform;
        basics.cubeB = Make("CubeB", root.transform, drawn: true).transform;
        Sequences sequences = Make("Sequences", root.transform).AddComponent<Sequences>();
        sequences.target = Make("Target", root.transform, 3, 0, drawn: true).transform;
        root.SetActive(true);
    }

    /// <summary>
    /// side is 1 for the left player and -1 for the right. It picks the facing, mirrors the weapon
    /// point and the bullet label across x 0, and names the other player as winner.
    /// </summary>
    static void Player(Transform stage, Transform prefabs, string name, float x, int side, KeyCode jump, KeyCode shoot, KeyCode crouch, GameObject[] particles)
    {
        GameObject player = Make(name, stage, x, 0, 0.8f, 1.16f, true);
        player.transform.localEulerAngles = new Vector3(0, side > 0 ? 0 : 180, 0);
        // With this offset the 1.16-high box spans 0.01 to 1.17 above the player's position, so at
        // y 0 it starts just over the floor's top.
        player.GetComponent<BoxCollider2D>().offset = new Vector2(0, 0.59f);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        Unit unit = player.AddComponent<Unit>();
        unit.isPlayer1 = side > 0;
        // ahead of either player: the stand-in Transform does not turn a child with its parent
        unit.weaponPoint = Make("WeaponPoint", player.transform, 0.6f * side, 0.6f).transform;
        unit.bulletTextField = Label(name + "Bullets", stage, "", -6 * side, 8);
        string winner = side > 0 ? "Player2" : "Player1";
        // This label is made under Prefabs and names the opponent, so Player1's unit carries
        // "Player2 wins!".
        unit.winLabelprefab = Label(winner + "Wins", prefabs, winner + " wins!", 0, 4).gameObject;
        unit.deathParticle = particles[0];
        unit.MiddleDeathParticle = particles[1];
        unit.jumpKeyCode = jump;
        unit.shootKeyCode = shoot;
        unit.crouchKeyCode = crouch;
        unit.speed = 4;
        unit.jumpHeight = 5;
        unit.raycastLength = 0.1f;
        unit.pitDeath = Clip("pitDeath");
        unit.hitDeath = Clip("hitDeath");
        unit.laserDeath = Clip("laserDeath");
        unit.jump = Clip("jump");
    }

    static void Pickup<T>(Transform stage, string name, float x, int bullets, float reloadTime, GameObject bullet) where T : Weapon, new()
    {
        GameObject pickup = Make(name, stage, x, 0.5f, 0.5f, 0.5f, true);
        T weapon = pickup.AddComponent<T>();
        weapon.carriedWeapon = Make(name + "Carried", pickup.transform, drawn: true);
        // The carried copy has a renderer, but it starts disabled, so Host's printout leaves it
        // out.
        weapon.carriedWeapon.GetComponent<Renderer>().enabled = false;
        weapon.bulletPrefab = bullet;
        weapon.bulletNumber = bullets;
        weapon.bulletVel = 10;
        weapon.reloadTime = reloadTime;
        weapon.weaponSound = Clip(name + "Shot");
        weapon.pickup = Clip("pickup");
        weapon.AudioSo = pickup.AddComponent<AudioSource>();
    }

    static PlatformMover Platform(Transform stage, string name, float x, int layer)
    {
        GameObject platform = Make(name, stage, x, 4, 2, 0.3f, true);
        platform.layer = layer;
        platform.AddComponent<Rigidbody2D>();
        PlatformMover mover = platform.AddComponent<PlatformMover>();
        mover.secondsToStart = 5;
        return mover;
    }

    static T Screen<T>(GameObject screenManager, bool hidePreviousScreen) where T : UIScreen, new()
    {
        // The screen object is named after its class, so MainMenu is also the name Host prints
        // before that screen's buttons.
        T screen = Make(typeof(T).Name, screenManager.transform).AddComponent<T>();
        screen.hidePreviousScreen = hidePreviousScreen;
        return screen;
    }

    static Text Label(string name, Transform parent, string text, float x, float y)
    {
        Text label = Make(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A clip carries only its name, which AudioSource.PlayOneShot prints.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    // with a box collider where it has a size, and a blank sprite where it is drawn
    static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float width = 0, float height = 0, bool drawn = false)
    {
        GameObject made = new GameObject(name);
        made.transform.SetParent(parent, false);
        // Positions are local to the parent, so WeaponPoint's 0.6 is measured from its player.
        // Height counts only when width is positive.
        made.transform.localPosition = new Vector3(x, y, 0);
        if (width > 0)
        {
            made.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        }
        if (drawn)
        {
            made.AddComponent<SpriteRenderer>();
        }
        return made;
    }
}
