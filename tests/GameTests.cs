/*
 * Checks the game end to end, each test loading a scene with a known start and then driving it by
 * simulated frames, touches, mouse presses and button clicks. Load puts every static field the
 * game shares back to fixed values, so the tests must run one at a time and in any order. The
 * helpers turn world points into screen pixels, find objects by name and compare floats with a
 * small tolerance. Each test asserts positions, sprites, static flags and the engine's log of
 * sounds, scene loads and ads.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps its state in static fields and the stand-in has one world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/JOBS.md, then the rules they rest on, each run through the example's
/// scenes and the stand-in's frames.
/// </summary>
public class GameTests
{
    // A fresh scene, with the shared state as gameover resets it and the rest as a first start has it.
    static void Load(int scene)
    {
        // The first frame lets the new scene's objects start before the static fields are
        // overwritten, so values they set on start-up do not leak into the test; the last frame
        // runs once with the reset values, an empty log and no input.
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Engine.Frame();
        // A fixed seed makes the spawn positions repeat from run to run, which the position
        // asserts below depend on.
        Random.InitState(7);
        sharkmove.caruntspeed = 3f;
        ground.trawlnumber = 0;
        moveprefab.caruntspeed = 0;
        sharkmove.max = 8;
        pointmove.go = true;
        pointmove.tw = false;
        freezecontrol.freezeshark = false;
        sharkmove.sharkisyalow = false;
        Trawlmove.more = false;
        Trawlmove.sharkisdead = false;
        Trawlmove.newscour = false;
        Engine.quit = false;
        Input.Lift();
        Input.Release();
        Engine.log.Clear();
        Engine.Frame();
    }

    // Holds every shark still, so that a test's claw lives as long as it needs.
    static void Freeze()
    {
        freezecontrol.freezeshark = true;
        // A timer of 1000 outlasts every run in these tests, so the freeze never lapses mid-test.
        sharkmove.freezetimer = 1000;
    }

    /// <summary>
    /// Matches names exactly, so "shark2" finds only the scene's own shark while "shark2(Clone)"
    /// finds only spawned copies.
    /// </summary>
    static List<GameObject> All(string name)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject g in Engine.Live())
        {
            if (g.name == name)
            {
                found.Add(g);
            }
        }
        return found;
    }

    static Transform Claw()
    {
        return Object.FindObjectOfType<moveplyer>().transform;
    }

    static Transform Shark()
    {
        return Object.FindObjectOfType<sharkmove>().transform;
    }

    // The screen pixel over a world point, for the game's 540 by 960 screen and 10 unit high view.
    static void Touch(Vector3 world)
    {
        // Maps a 5.625 by 10 unit view onto 540 by 960 pixels with the origin at the screen
        // centre; for example world (-1, -1) gives x (-1/5.625 + 0.5) * 540 = 174 and y (-0.1 +
        // 0.5) * 960 = 384.
        Input.SetTouch((world.x / 5.625f + 0.5f) * 540, (world.y / 10 + 0.5f) * 960);
    }

    // Drags the claw by touch onto a point; the frame after the claw arrives, its contacts are made.
    static void DragClaw(Vector3 world)
    {
        // The drag has to begin with a touch on the claw itself, or the claw ignores the finger.
        Touch(Claw().position);
        Engine.Frame();
        Touch(world);
        Engine.Frame();
        Input.Lift();
        Engine.Frame();
    }

    static void Near(float expected, float actual)
    {
        // A margin of 0.001 on each side absorbs float rounding in per-frame movement.
        Assert.InRange(actual, expected - 0.001f, expected + 0.001f);
    }

    [Fact]
    public void MenuButtonsLoadTheScenesQuitAndOpenThePage()
    {
        Load(0);
        Engine.Click("facebook");
        Engine.Click("Exit");
        Assert.True(Engine.quit);
        Engine.Click("gameover");
        Assert.NotNull(Object.FindObjectOfType<gameover>());
        // The three clicks are expected to log in click order, the page first, then quit, then the
        // load of scene 2.
        Assert.Equal(new List<string> { "open https://www.facebook.com/example.page", "quit", "scene 2" }, Engine.log);
        Load(0);
        Engine.Click("playe");
        Assert.NotNull(Object.FindObjectOfType<ground>());
    }

    [Fact]
    public void TouchOnTheClawDragsItUntilTheFingerLifts()
    {
        Load(1);
        Freeze();
        // A touch that starts off the claw, here about 2 units away, moves nothing, so the claw
        // stays at its start height of -3.
        Touch(new Vector3(-1, -1, 0));
        Engine.Run(0.1f);
        Near(-3, Claw().position.y);
        Input.Lift();
        Engine.Frame();
        DragClaw(new Vector3(1, -2, 0));
        Near(1, Claw().position.x);
        Near(-2, Claw().position.y);
        Touch(new Vector3(-1, -1, 0));
        Engine.Run(0.1f);
        Near(1, Claw().position.x);
        // With no finger down there is no touch to read.
        Input.Lift();
        Engine.Frame();
        // Update is private, so reflection calls it directly on a frame with no finger down; the
        // test passes only if that call does not throw.
        typeof(moveplyer).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Claw().GetComponent<moveplyer>(), null);
    }

    [Fact]
    public void MouseDragMovesTheClawOnlyFromAPressOnIt()
    {
        Load(1);
        Freeze();
        // Pixel (270, 192) is world (0, -3), right on the claw, so this press grabs it.
        Input.mousePosition = new Vector3(270, 192, 0);
        Input.Press();
        // Pixel (405, 240) is world ((0.75 - 0.5) * 5.625, (0.25 - 0.5) * 10) = (1.40625, -2.5).
        Input.mousePosition = new Vector3(405, 240, 0);
        Engine.Run(0.1f);
        Near(1.40625f, Claw().position.x);
        Near(-2.5f, Claw().position.y);
        Input.Release();
        // Pixel (100, 100) is about world (-1.77, -3.96), off the claw, so the claw holds its last
        // height.
        Input.mousePosition = new Vector3(100, 100, 0);
        Input.Press();
        Engine.Run(0.1f);
        Input.Release();
        Near(-2.5f, Claw().position.y);
    }

    [Fact]
    public void SharksHeadForTheClawAtTheClampedSpeed()
    {
        Load(1);
        sharkmove.caruntspeed = 2;
        Vector3 before = Shark().position;
        Engine.Frame();
        // The speed of 2 is raised to 4.5 in one frame, and the shark's expected drop of 0.09
        // matches 4.5 times a 0.02 s step, straight down with no sideways move.
        Near(4.5f, sharkmove.caruntspeed);
        Near(before.x, Shark().position.x);
        Near(before.y - 0.09f, Shark().position.y);
    }

    [Fact]
    public void SharkOpensItsMouthWithinThreeUnitsAndFacesThePointersSide()
    {
        Load(1);
        SpriteRenderer look = Shark().GetComponent<SpriteRenderer>();
        // Pixel x 100 lies left of centre and the pointer's side decides flipX; x 400 lies right.
        Input.mousePosition = new Vector3(100, 500, 0);
        Engine.Frame();
        Assert.Equal("shark", look.sprite.name);
        Assert.True(look.flipX);
        Input.mousePosition = new Vector3(400, 500, 0);
        // From (2, -1) to the claw at (0, -3) is about 2.83 units, inside the three that open the
        // mouth.
        Shark().position = new Vector3(2, -1, 0);
        Engine.Frame();
        Assert.Equal("sharkmouth", look.sprite.name);
        Assert.False(look.flipX);
    }

    [Fact]
    public void SharkReachingTheClawEndsTheGameWithAds()
    {
        Load(1);
        Engine.Run(2);
        int end = Engine.log.IndexOf("scene 2");
        // With no freeze the shark reaches the claw within two seconds, and the scene load comes
        // before both ads.
        Assert.Equal(new List<string> { "scene 2", "ad banner", "ad video" }, Engine.log.GetRange(end, 3));
        Assert.NotNull(Object.FindObjectOfType<gameover>());
    }

    [Fact]
    public void ImmuneClawIsYellowForFourSecondsAndSinksTheShark()
    {
        Load(1);
        GameObject eat = Object.Instantiate(Object.FindObjectOfType<ground>().enemie);
        // Two frames follow so that the claw's contact with the fish placed on it registers.
        eat.transform.position = Claw().position;
        Engine.Frame();
        Engine.Frame();
        Assert.Contains("sound iron", Engine.log);
        Assert.Equal(Color.yellow, Claw().GetComponent<SpriteRenderer>().color);
        Transform shark = Shark();
        Engine.Run(2);
        Assert.DoesNotContain("scene 2", Engine.log);
        Assert.Equal(1, shark.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(shark.position.y < -3);
        // A further 2.5 s brings the total past four seconds, when the yellow colour and the
        // static flag are expected to be gone.
        Engine.Run(2.5f);
        Assert.Equal(Color.white, Claw().GetComponent<SpriteRenderer>().color);
        Assert.False(killplyer.fishisyalow);
    }

    [Fact]
    public void EatfishSwimsAtTheSharkAndTurnsItYellow()
    {
        Load(1);
        Freeze();
        // Just over a second gives time for an eatfish to spawn.
        Engine.Run(1.1f);
        // The shark leaves the field: the eatfish swims at the one that replaces it.
        Shark().position = new Vector3(5, 0, 0);
        Engine.Frame();
        Transform eat = All("eatfish(Clone)")[0].transform;
        float gap = Gap(eat.position, Shark().position);
        Engine.Frame();
        Assert.True(Gap(eat.position, Shark().position) < gap);
        Engine.Run(2);
        Assert.Empty(All("eatfish(Clone)"));
        Assert.Contains("sound iron", Engine.log);
        Assert.True(sharkmove.sharkisyalow);
        Assert.Equal(Color.yellow, Shark().GetComponent<SpriteRenderer>().color);
        Engine.Run(4.5f);
        Assert.False(sharkmove.sharkisyalow);
    }

    /// <summary>
    /// Sums the x and y distances; the test needs only whether the gap shrinks, not its exact size.
    /// </summary>
    static float Gap(Vector3 a, Vector3 b)
    {
        return System.MathF.Abs(a.x - b.x) + System.MathF.Abs(a.y - b.y);
    }

    // Below 20 Eatmove swims up at the shark above it; from 20 moveprefab's band moves it instead.
    [Theory]
    [InlineData(10, 0, 0.08f)]
    [InlineData(25, -0.06f, 0)]
    [InlineData(35, 0.06f, 0)]
    [InlineData(45, 0, 0.16f)]
    [InlineData(55, -0.06f, 0)]
    public void EatfishMovesByTheScoreBand(int score, float dx, float dy)
    {
        Load(1);
        Freeze();
        ground.score = score;
        GameObject eat = Object.Instantiate(Object.FindObjectOfType<ground>().enemie);
        // The fish starts at height 0 under the shark's column, so dx and dy are its move over one
        // frame.
        eat.transform.position = new Vector3(Shark().position.x, 0, 0);
        Engine.Frame();
        Near(Shark().position.x + dx, eat.transform.position.x);
        Near(dy, eat.transform.position.y);
    }

    [Fact]
    public void BaitRoundWaitsUntilEveryBaitIsGone()
    {
        Load(1);
        Freeze();
        Engine.Run(1);
        List<GameObject> bait = All("pointfishing(Clone)");
        Assert.Equal(2, bait.Count);
        // The spawn count is expected to be two for this first round.
        Assert.Equal(2, ground.checkdestroy);
        Engine.Run(5);
        // Five more seconds spawn nothing new while the round's bait is still on the field.
        Assert.Equal(2, All("pointfishing(Clone)").Count);
        DragClaw(bait[0].transform.position);
        Assert.Empty(All("pointfishing(Clone)"));
        Assert.True(pointmove.go);
        // Back below the sharks' spawn points, clear of the shark that replaces the one the net takes.
        DragClaw(new Vector3(0, -4, 0));
        Engine.Run(5);
        Assert.NotEmpty(All("pointfishing(Clone)"));
    }

    // From 20 to 29 the bait starts on the right edge and drifts left, from 30 to 39 the other way.
    [Theory]
    [InlineData(10, 0)]
    [InlineData(25, -0.04f)]
    [InlineData(35, 0.04f)]
    public void BaitDriftsAcrossTheFieldInItsBands(int score, float dx)
    {
        Load(1);
        Freeze();
        ground.score = score;
        Engine.Run(1);
        Transform bait = All("pointfishing(Clone)")[0].transform;
        float x = bait.position.x;
        if (dx != 0)
        {
            // 2.8125 is half of the 5.625 unit view width, so the bait starts exactly on an edge,
            // the right one when it drifts left.
            Near(dx < 0 ? 2.8125f : -2.8125f, x);
        }
        Engine.Frame();
        Near(x + dx, bait.position.x);
    }

    [Fact]
    public void RoundTakenWholeLaunchesOneNet()
    {
        Load(1);
        Freeze();
        Engine.Run(1);
        DragClaw(All("pointfishing(Clone)")[0].transform.position);
        List<GameObject> nets = All("trawl(Clone)");
        Assert.Single(nets);
        Near(3, nets[0].transform.position.x);
        Near(5, nets[0].transform.position.y);
        Assert.Contains("sound missileonmay", Engine.log);
    }

    [Fact]
    public void RoundWithAnEscapedBaitLaunchesNoNet()
    {
        Load(1);
        Freeze();
        Engine.Run(1);
        // Height 7 is above the top edge at 5, so this bait leaves the field instead of being
        // taken.
        All("pointfishing(Clone)")[0].transform.position = new Vector3(0, 7, 0);
        Engine.Frame();
        DragClaw(All("pointfishing(Clone)")[0].transform.position);
        Assert.Empty(All("trawl(Clone)"));
        Assert.True(pointmove.go);
    }

    [Fact]
    public void NetCatchesTheSharkForScoreAndBest()
    {
        Load(1);
        Freeze();
        // The key "yes" holds the best score; zeroing it lets the test see it rise to the new
        // score.
        PlayerPrefs.SetInt("yes", 0);
        pointmove.tw = true;
        Engine.Run(0.1f);
        // A second net, whose shark the first one takes, chases the shark that replaced it.
        pointmove.tw = true;
        Engine.Run(0.9f);
        Assert.Equal(2, ground.score);
        Assert.Equal(2, PlayerPrefs.GetInt("yes"));
        Assert.True(Trawlmove.newscour);
        Assert.Contains("sound caught2", Engine.log);
        Assert.Single(All("shark2(Clone)"));
        Near(4.9f, sharkmove.caruntspeed);
        GameObject net = All("trawl(Clone)")[0];
        Assert.Equal("inside", net.GetComponent<SpriteRenderer>().sprite.name);
        float y = net.transform.position.y;
        Engine.Frame();
        Assert.True(net.transform.position.y < y);
    }

    [Fact]
    public void YellowSharkBreaksTheNet()
    {
        Load(1);
        Freeze();
        sharkmove.sharkisyalow = true;
        sharkmove.timer = 4;
        // A yellow shark with four seconds left on its timer is expected to break the net, so
        // nothing scores, no net is left, and the scene's own shark stays.
        pointmove.tw = true;
        Engine.Run(1);
        Assert.Equal(0, ground.score);
        Assert.Empty(All("trawl(Clone)"));
        Assert.Single(All("shark2"));
    }

    [Fact]
    public void FreezePickupHoldsEverySharkUntilItsTimerEnds()
    {
        Load(1);
        // The sharks share the freeze timer, so a second one must not make it run faster.
        Object.Instantiate(Object.FindObjectOfType<ground>().sharkp).transform.position = new Vector3(-2, 4, 0);
        Engine.Run(0.5f);
        GameObject pickup = Object.Instantiate(Object.FindObjectOfType<ground>().fishfreeze);
        // Placed on the claw, the pickup is collected after the two contact frames below.
        pickup.transform.position = Claw().position;
        Engine.Frame();
        Engine.Frame();
        Assert.Contains("sound freez", Engine.log);
        Vector3 held = Shark().position;
        Engine.Run(0.6f);
        Transform drifting = All("fishfreeze(Clone)")[0].transform;
        float x = drifting.position.x;
        Engine.Run(2);
        Assert.True(drifting.position.x < x);
        // About 2.6 s after the pickup the shark has not moved, and a second later the freeze has
        // ended and it has dropped.
        Assert.Equal(held.y, Shark().position.y);
        Engine.Run(1);
        Assert.False(freezecontrol.freezeshark);
        Assert.True(Shark().position.y < held.y);
    }

    [Fact]
    public void EdgeZonesRemoveWhatLeavesButTheClaw()
    {
        Load(1);
        Freeze();
        Engine.Run(1);
        // Each object is moved past an edge: the bait below -5, the shark past the left edge at
        // -2.8125, and the claw past the right edge, where it is expected to survive.
        All("pointfishing(Clone)")[0].transform.position = new Vector3(0, -7, 0);
        Shark().position = new Vector3(-4.6f, 0, 0);
        Claw().position = new Vector3(4.6f, 0, 0);
        Engine.Run(0.1f);
        Assert.Single(All("pointfishing(Clone)"));
        Assert.Equal(1, ground.checkdestroy);
        Assert.False(pointmove.onfish);
        Assert.Empty(All("shark2"));
        Assert.Single(All("shark2(Clone)"));
        // The shark's replacement brings the speed to 4.7.
        Near(4.7f, sharkmove.caruntspeed);
        Assert.Single(All("clow"));
    }

    [Fact]
    public void ScoreLabelShowsTheScore()
    {
        Load(1);
        Freeze();
        ground.score = 12;
        Engine.Frame();
        Assert.Equal(new List<string> { "score:12" }, Engine.labels);
    }

    // At each milestone the trail drops back to 3 bait; at 30 and 40 the sharks' top speed rises.
    [Theory]
    [InlineData(20, 8f)]
    [InlineData(30, 10f)]
    [InlineData(40, 12f)]
    [InlineData(50, 8f)]
    public void MilestonesResetTheTrailAndRaiseTheTopSpeed(int score, float max)
    {
        Load(1);
        Freeze();
        ground.score = score;
        // A trail of 9 shows the drop to 3 at the milestone.
        ground.trawlnumber = 9;
        Engine.Run(1);
        Assert.Equal(3, ground.trawlnumber);
        Assert.Equal(4, All("pointfishing(Clone)").Count);
        Assert.Equal(max, sharkmove.max);
        // From 50 the eatfish come every 15 s instead of every 30.
        Engine.Run(15);
        // Fifteen seconds reach the eatfish spawn only in the 50 case, so the count is nonzero
        // exactly then.
        Assert.Equal(score == 50, All("eatfish(Clone)").Count > 0);
    }

    [Fact]
    public void GameOverPlaysResetsAndShowsTheScores()
    {
        Load(0);
        // Values a finished game leaves behind, for the game over scene to play the new-best sound
        // and reset.
        Trawlmove.newscour = true;
        PlayerPrefs.SetInt("yes", 7);
        ground.score = 3;
        sharkmove.max = 12;
        pointmove.go = false;
        Engine.Click("gameover");
        Engine.Frame();
        Assert.Contains("sound soundscour", Engine.log);
        Assert.False(Trawlmove.newscour);
        Assert.Equal(8, sharkmove.max);
        Assert.True(pointmove.go);
        Assert.Equal(new List<string> { "bestscore:7", "score:3" }, Engine.labels);
        Engine.Click("facebook");
        Engine.Click("again");
        // Leaving for a new game is expected to take the banner ad down before loading the play
        // scene.
        Assert.Contains("ad remove defaultBanner", Engine.log);
        Assert.NotNull(Object.FindObjectOfType<ground>());
        Load(2);
        // The game over sound is expected to be the first thing logged on a fresh load of scene 2.
        Assert.StartsWith("sound gameisover", Engine.log[0]);
        Engine.Click("Exit");
        Assert.True(Engine.quit);
    }
}
