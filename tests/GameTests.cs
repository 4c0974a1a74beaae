/*
 * End-to-end tests drive Player move by move and check the text Show returns, scene objects,
 * PlayerPrefs and an in-process score server. New starts a fresh server on a free loopback port,
 * seeds it with uploads, points SCORE_SERVER at it, clears the scene and loads the menu; Game then
 * taps PLAY and pins movementGuy so that shots are repeatable. All tests share static engine
 * state, so parallel runs are switched off for the assembly.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// A straight upward swipe; with movementGuy moved aside it ends on the target, which the tests
    /// count as 15 points.
    /// </summary>
    const string Shot = "swipe 400 1100 400 500";
    static string server;

    /// <summary>
    /// Binding port 0 makes the system choose a free port, which is released and handed to the
    /// score server. Servers from earlier calls keep running on background threads. Each upload is
    /// sent with WWW, which blocks until the server answers.
    /// </summary>
    static string New(int highScore = 0, params string[] uploads)
    {
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        var port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        ScoreServer.Start(port);
        server = "http://127.0.0.1:" + port;
        foreach (var upload in uploads) new WWW(server + "/upload?" + upload);
        System.Environment.SetEnvironmentVariable("SCORE_SERVER", server);
        // Clearing the list also drops objects kept by DontDestroyOnLoad in an earlier test, such
        // as the 30FPS object.
        Application.objects.Clear();
        PlayerPrefs.SetInt("HighScore", highScore);
        Player.Start(720, 1280);
        // "wait 0.1" is three frames: one loads the menu, the others start and draw it.
        return Do("wait 0.1");
    }

    static string Do(params string[] moves)
    {
        foreach (var move in moves) Player.Move(move);
        return Player.Show();
    }

    /// <summary>
    /// "tap 400 560" falls inside the PLAY rect (240, 512, 320, 128). movementGuy is then moved to
    /// x = horseX with speed 0, so it stays there.
    /// </summary>
    static void Game(float horseX = 30, int highScore = 0)
    {
        New(highScore);
        Do("tap 400 560", "wait 0.1");
        Find("movementGuy").transform.position = new Vector3(horseX, 1.3f, 8);
        Find("movementGuy").GetComponent<FollowingTocka>().speed = 0;
        Do("wait 0.1");
    }

    static GameObject Find(string tag) { return GameObject.FindGameObjectWithTag(tag); }
    static PuckInstantiator Pucks { get { return Find("puckInstantiator").GetComponent<PuckInstantiator>(); } }
    static int Score { get { return Find("MainCamera").GetComponent<Score>().currentScore; } }
    /// <summary>
    /// The server appends a footer after a newline, so only the first line holds the value.
    /// </summary>
    static string Read(int place) { return new WWW(server + "/read?field=highscore&place=" + place).text.Split('\n')[0]; }

    [Fact]
    public void PlayOpensTheShootingRange()
    {
        // The rect matches playButtonP (30, 40) and playButtonS (40, 10) as percentages of an 800
        // by 1280 screen: 30% of 800 is 240 and 10% of 1280 is 128.
        Assert.Contains("button \"PLAY!\" (240, 512, 320, 128)", New());
        Do("tap 400 560");
        Assert.Equal("shootingRange", Application.loadedLevelName);
    }

    [Fact]
    public void ThirtyFpsObjectComesAfterASecondAndOutlivesTheMenu()
    {
        New();
        // Reset so the test can see the 30FPS object set it again.
        Application.targetFrameRate = 0;
        Do("wait 0.8");
        Assert.Null(Find("30FPS"));
        Do("wait 0.2", "tap 400 560", "wait 0.1");
        Assert.NotNull(Find("30FPS"));
        Assert.Equal(30, Application.targetFrameRate);
    }

    [Theory]
    [InlineData(720, 1280, 800, 1280)]
    [InlineData(600, 1000, 480, 640)]
    public void ScreenResolutionFollowsTheDeviceWidth(int width, int height, int wantedWidth, int wantedHeight)
    {
        // Calls Player.Start directly, loading the menu at the given device size without a fresh
        // server.
        Player.Start(width, height);
        Do("wait 0.1");
        Assert.Equal((wantedWidth, wantedHeight), (Screen.width, Screen.height));
    }

    [Fact]
    public void RangeKeepsAPuckAtTheSpawnLivesAndAHorseHead()
    {
        Game();
        // n occurrences split the text into n + 1 pieces, so 6 means five life textures.
        Assert.Equal(6, Do("wait 0.1").Split("texture \"life\"").Length);
        Assert.Equal(0, Find("puck").transform.position.z, 1);
        Assert.NotNull(Find("horse"));
    }

    [Fact]
    public void SwipeSpendsALifeAndSendsThePuckAimedAndForcedBySwipe()
    {
        Game();
        var puck = Find("puck");
        Assert.Contains("hockeyStickSound", Do("swipe 400 1100 300 800"));
        Assert.Equal(4, Pucks.lifesAvaliable);
        var left = puck.rigidbody.velocity;
        Assert.True(left.x < 0 && left.y > 0 && left.z > 0);
        Do("wait 2.1", "swipe 400 1100 500 500");
        // The first puck is gone by now. It is compared with null through the destroyed flag, and
        // the longer swipe to the right gives the new puck positive x and more forward speed.
        Assert.True(puck == null);
        Assert.True(Find("puck").rigidbody.velocity.x > 0 && Find("puck").rigidbody.velocity.z > left.z);
        Do("wait 2.1", "tap 400 1100");
        Assert.Equal(0, Find("puck").transform.rotation.y);
    }

    [Fact]
    public void PuckOnTargetScoresAndLeavesAMarkerAndOneOnTheBoardsDoesNot()
    {
        Game();
        Assert.Matches("target_hit_sound[12]", Do(Shot, "wait 2.1"));
        Assert.NotNull(GameObject.Find("cube(Clone)"));
        var shown = Do("swipe 400 1100 100 900", "wait 1");
        Assert.Contains("banda_hit_sound", shown);
        Assert.DoesNotContain("target_hit", shown);
        // One target hit and one boards hit total 15, so the boards add nothing.
        Assert.Equal(15, Score);
    }

    [Fact]
    public void HorseHeadHitOnTheLastPuckAddsScoreAndALifeStopsFollowingAndIsReplaced()
    {
        // Placing movementGuy at x = 0 puts it in the shot's line.
        Game(0);
        var horse = Find("horse");
        Pucks.lifesAvaliable = 1;
        Assert.Contains("horse_head_hit", Do(Shot, "wait 0.5"));
        // The shot spends the last life (1 → 0) and the hit gives one back, so 1 remains.
        Assert.Equal((25, 1), (Score, Pucks.lifesAvaliable));
        Find("movementGuy").transform.position = new Vector3(5, 2, 8);
        Do("wait 1");
        // A destroyed object equals null through the overloaded operator, yet its fields can still
        // be read.
        Assert.True(horse == null && horse.transform.position.x == 0);
        Assert.NotNull(Find("horse"));
        Assert.DoesNotContain("lvl_end_sound", Do("wait 1"));
        Assert.NotNull(Find("puck"));
    }

    [Fact]
    public void MovementGuyWalksToTheTockaWhichSpeedsItAndIsReplaced()
    {
        Game(0);
        var tocka = Find("tocka");
        Assert.InRange(tocka.transform.position.x, -6.3f, 6.3f);
        Assert.InRange(tocka.transform.position.y, 1.1f, 2.9f);
        var guy = Find("movementGuy").GetComponent<FollowingTocka>();
        guy.speed = 5;
        Do("wait 3");
        Assert.InRange(guy.speed, 20, 49);
        Assert.True(tocka == null);
    }

    [Fact]
    public void CrowdSoundPlaysEachSecond()
    {
        Game();
        Assert.Matches("crowd[1-5]", Do("wait 1"));
    }

    [Fact]
    public void ScoreShowsWhileLivesLastAndTheBestIsKept()
    {
        Game(highScore: 20);
        Assert.Contains("label \"15\"", Do(Shot, "wait 2.1"));
        // 15 does not beat the stored 20, so HighScore is unchanged until the last shot reaches
        // 30.
        Assert.Equal(20, PlayerPrefs.GetInt("HighScore"));
        Pucks.lifesAvaliable = 1;
        Assert.DoesNotContain("label \"30\"", Do(Shot, "wait 1"));
        Assert.Equal(30, PlayerPrefs.GetInt("HighScore"));
    }

    [Theory]
    [InlineData("tap 400 1000", "shootingRange", "label \"0\"")]
    [InlineData("tap 300 800", "begining scene", "Highscore: 15")]
    public void GameOverShowsTheTableThenRestartOrMenu(string tap, string scene, string shownThere)
    {
        Game();
        Pucks.lifesAvaliable = 1;
        var shown = Do(Shot, "wait 2.1");
        Assert.Contains("lvl_end_sound", shown);
        Assert.Contains("texture \"frozenTable\"", shown);
        Assert.Contains("label \"SCORE:\\n15\"", Do("wait 1.6"));
        Assert.DoesNotContain("RESTART", Do("wait 0.8"));
        Assert.Matches("HIGHSCORE:\\\\n15.*\n.*RESTART", Do("wait 0.2"));
        // The first tap (400, 1000) lies in the RESTART rect if restartPosition (30, 75) and
        // restartSize (40, 8) are percentages of 800 by 1280, i.e. x 240..560, y 960..1062.
        Do(tap, "wait 0.1");
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Contains(shownThere, Do("wait 0.1"));
    }

    [Fact]
    public void MenuTableShowsTheBestThreeFromTheServer()
    {
        var shown = New(40, "name=Ana&highscore=120", "name=Bo&highscore=90", "name=Cy&highscore=100");
        // The server sorts by highscore, highest first, so the rows come out 120, 100, 90 and not
        // in upload order.
        Assert.Contains("row \"Ana\" \"120\"\n    row \"Cy\" \"100\"\n    row \"Bo\" \"90\"", shown);
        Assert.Contains("label \"Highscore: 40\"", shown);
    }

    [Fact]
    public void UploadOfABeatingScoreReachesTheServerAndTheMenuComesBackWithIt()
    {
        New(95, "name=Ana&highscore=120", "name=Bo&highscore=90");
        // (600, 1140) lies in the upload rect (55, 87, 40, 5) as percentages of 800 by 1280: x
        // 440..760, y 1114..1178.
        Assert.Contains("row \"Ana\" \"120\"\n    row \"Zoe\" \"95\"\n    row \"Bo\" \"90\"", Do("type Zoe", "tap 600 1140", "wait 1.1"));
    }

    [Fact]
    public void UploadSendsNothingThatBeatsNoneAndAnEmptyNameAsEmpty()
    {
        New(50, "name=Ana&highscore=100", "name=Bo&highscore=90", "name=Cy&highscore=80");
        Do("tap 600 1140", "wait 1.2");
        // 50 beats none of the three stored scores, so place 4 stays empty and its highscore reads
        // as the default 0.
        Assert.Equal("0", Read(4));
        New(50);
        // With an empty server, 50 is uploaded under an empty name.
        Assert.Contains("row \"\" \"50\"", Do("tap 600 1140", "wait 1.2"));
    }
}
