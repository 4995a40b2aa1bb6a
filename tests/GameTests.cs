using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// each test loads the game's scene afresh, as the example does, and plays it with typed commands
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    static GameTests() => Scenes.Register();

    public GameTests()
    {
        Console.SetOut(output);
        Array.ForEach(Enum.GetValues<KeyCode>(), Input.Release);
        Time.timeScale = 1;
        Application.isPlaying = true;
        Application.LoadLevel(0);
    }

    bool Printed(string text) => output.ToString().Contains(text);

    static void Run(params string[] commands) => Array.ForEach(commands, Host.Execute);

    static void Fight(params string[] commands) => Run(["click OnStartButton", "wait 3.1", .. commands]);

    static GameObject Shown(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(shown => shown.name == name)?.gameObject;

    static T Find<T>(string name) => Shown(name).GetComponent<T>();

    static string At(params float[] values) => string.Join(" ", values.Select(value => Math.Round(value, 2) + 0));

    static string Bullets() => At(UnityEngine.Object.FindObjectsOfType<Rigidbody2D>().Where(body => body.name == "Bullet(Clone)").Select(body => body.velocity.x).ToArray());

    [Fact]
    public void ScreensOpenCloseAndQuit()
    {
        Run("click OnOptionsButton");
        Assert.True(Shown("ControlsScreen") && !Shown("MainMenu"));
        Run("click OnGoBackButton", "click QuitButton");
        Assert.Equal("Do you want to quit?", Find<Text>("Message").text);
        Run("click OnCancelButton");
        ScreenManager.instance.Pop();
        Assert.True(Shown("MainMenu") && !Shown("Popup") && Printed("Error: You can't pop the last UIscreen"));
        Run("click QuitButton", "click OnConfirmButton");
        Assert.True(Printed("The game would exit if it would be built") && !Application.isPlaying);
        Run("click OnStartButton");
        Assert.True(Shown("Stage(Clone)") && !Shown("MainMenu"));
    }

    [Fact]
    public void PauseStopsTimeAndQuitsToTheMenu()
    {
        Run("click OnStartButton", "press P");
        Assert.True(Shown("PauseScreen") && Time.timeScale == 0 && Printed("Stage(Clone) pauses its audio"));
        Run("click OnResumeButton", "release P");
        Assert.True(!Shown("PauseScreen") && Time.timeScale == 1);
        Run("press P", "click OnControlsButton");
        Assert.True(Shown("ControlsScreen") && !Shown("PauseScreen"));
        Run("click OnGoBackButton", "click OnQuitButton");
        Assert.Equal("Return to Main Menu?", Find<Text>("Message").text);
        Run("click OnCancelButton", "click OnQuitButton", "click OnConfirmButton");
        Assert.True(Time.timeScale == 1 && Shown("MainMenu") && !Shown("ReadyFight(Clone)") && !Shown("Stage(Clone)"));
    }

    [Fact]
    public void MatchStartsWithReadyFight()
    {
        Run("click OnStartButton", "wait 2.9");
        Assert.Equal("Ready... Fight!", Find<Text>("ReadyFight(Clone)").text);
        Assert.False(Find<Unit>("Player2").isAlive || Printed("BG"));
        Run("wait 0.2");
        Assert.True(Find<Unit>("Player1").isAlive && Find<Unit>("Player2").isAlive && Shown("ReadyFight(Clone)"));
        Assert.True(Printed("Stage(Clone) plays laserShot\nStage(Clone) plays BG"));
        Run("wait 0.5");
        Assert.False(Shown("ReadyFight(Clone)"));
    }

    [Fact]
    public void PlayersMoveJumpAndCrouch()
    {
        Run("click OnStartButton", "press A", "press W");
        Rigidbody2D body = Find<Rigidbody2D>("Player1");
        Assert.Equal("0 0", At(body.velocity.x, body.velocity.y));
        Run("release W", "wait 3", "press RightArrow", "press W", "release W", "wait 0.2", "press W");
        Assert.Equal("-4 5 180", At(body.velocity.x, body.velocity.y, body.transform.localEulerAngles.y));
        Assert.Equal(2, output.ToString().Split("Player1 plays jump").Length);
        Unit player2 = Find<Unit>("Player2");
        BoxCollider2D box = player2.GetComponent<BoxCollider2D>();
        string State() => At(player2.GetComponent<Rigidbody2D>().velocity.x, player2.speed, box.offset.y, box.size.y, player2.weaponPoint.position.y);
        Assert.Equal(("4 4 0.59 1.16 0.6", 0f), (State(), player2.transform.localEulerAngles.y));
        Run("press DownArrow", "wait 0.1");
        Assert.Equal("0 0 0.4 0.8 0.3", State());
        Run("release DownArrow", "wait 0.05");
        Assert.Equal("4 4 0.59 1.16 0.6", State());
    }

    [Fact]
    public void PickupsAreEquippedAndFired()
    {
        Fight("press UpArrow", "press A", "wait 0.4", "release A", "press Space");
        Assert.True(!Find<Renderer>("Gun").enabled && Find<Renderer>("GunCarried").enabled);
        Assert.Equal(("0", "10", "Bullets left: 5"), (At(Find<Transform>("Player1").localEulerAngles.y), Bullets(), Find<Text>("Player1Bullets").text));
        Run("release Space", "press D", "wait 1.2", "release D", "press Space");
        Assert.True(!Find<Renderer>("GunCarried").enabled && Find<Renderer>("ShotgunCarried").enabled);
        Assert.Equal("10 10 10 10", Bullets());
        Run("wait 3.1");
        Assert.Empty(Bullets());
    }

    [Fact]
    public void AMachinegunFiresWhileHeldUntilItIsEmpty()
    {
        Fight("press W", "press RightArrow", "wait 0.4", "press Return");
        Assert.Equal("-10", Bullets());
        Run("wait 1");
        Assert.Equal(("-10 -10 -10 -10 -10", "Bullets left: 0"), (Bullets(), Find<Text>("Player2Bullets").text));
    }

    [Fact]
    public void APickupIsTakenOnlyOnce()
    {
        Fight();
        Input.Press(KeyCode.D);
        Input.Press(KeyCode.LeftArrow);
        Run("wait 1");
        Assert.True(Find<Unit>("Player1").currentWeapon is Shotgun && Find<Unit>("Player2").currentWeapon == null);
    }

    [Fact]
    public void ABulletKillsAndTheLevelRestarts()
    {
        Fight("press A", "wait 0.4", "release A", "press Space", "wait 1");
        Assert.True(Printed("Player2 plays hitDeath") && Shown("DeathParticle(Clone)") && Time.timeScale == 0.1f);
        Assert.Equal("Player1 wins!", Find<Text>("Player1Wins(Clone)").text);
        string frozen = Find<Text>("Timer").text;
        Run("wait 1.1");
        Assert.True(Time.timeScale == 1 && Find<Text>("Timer").text == frozen);
        Run("wait 3");
        Assert.True(Shown("MainMenu") && !Shown("Stage(Clone)"));
    }

    [Fact]
    public void PitsAndLasersKill()
    {
        Fight("press A", "press RightArrow", "wait 1.6");
        Assert.True(Printed("Player1 plays pitDeath") && Printed("Player2 plays laserDeath") && Shown("MiddleDeathParticle(Clone)"));
        Assert.False(Find<Renderer>("Player2").enabled || Find<BoxCollider2D>("Player2").enabled);
    }

    [Fact]
    public void TheCountdownRunsOutInColour()
    {
        Run("click OnStartButton", "wait 1.5");
        Text timer = Find<Text>("Timer");
        Assert.Equal("60.00", timer.text);
        Run("wait 10");
        Assert.Equal(("50.48", Color.white), (timer.text, timer.color));
        Run("wait 15.5");
        Assert.Equal(Color.yellow, timer.color);
        Run("wait 26");
        Assert.Equal(Color.red, timer.color);
        Run("wait 10");
        Assert.Equal("00.00", timer.text);
    }

    // under the one-way platform, up through it, landing by crouching, and down through it
    [Fact]
    public void PlatformsFallMoveAndLetPlayersThrough()
    {
        Fight("press D", "wait 0.75", "release D");
        BoxCollider2D oneWay = Find<BoxCollider2D>("OneWay");
        Rigidbody2D falling = Find<Rigidbody2D>("Falling");
        Assert.False(oneWay.enabled);
        Run("press W", "release W", "press S", "wait 0.5");
        Assert.True(oneWay.enabled && Find<Unit>("Player1").isCrouched && falling.gravityScale == 0);
        Run("press W");
        Assert.False(oneWay.enabled);
        Run("release S", "release W", "press A", "wait 0.5");
        Assert.True(oneWay.enabled && falling.gravityScale == 1);
        Run("wait 9");
        Assert.Equal("3", At(Find<Transform>("Moving").position.x));
    }

    [Fact]
    public void GearsTurnAfter25Seconds()
    {
        Run("click OnStartButton", "wait 24.9");
        Animator gears = Find<Animator>("Gears");
        Assert.Equal("", gears.ToString());
        Run("wait 0.2");
        Assert.Equal(" StartRotation", gears.ToString());
    }

    [Fact]
    public void TweenDemosMoveTheirCubes()
    {
        Run("load 1", "wait 1");
        Transform a = Find<Transform>("CubeA"), b = Find<Transform>("CubeB"), target = Find<Transform>("Target");
        string State() => At(a.position.x, a.position.y, b.position.x, b.position.y, target.position.x, target.position.y, target.localEulerAngles.y, target.localScale.y);
        Assert.Equal("-5 2 -2 2 5 2 135 1", State());
        Run("wait 1");
        Assert.Equal("-3 0 -2 2 7 2 135 0.2", State());
        Run("wait 6.5");
        Assert.Equal("-4 1 -2 2 3 0 0 1", State());
    }
}
