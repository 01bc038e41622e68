/*
 * Plays the stages with the pointer and button commands: "mouse x y", "down" and "up" set them,
 * and "frames n" runs n frames, each 1/60 of a second of Time.deltaTime. Number reads positions
 * and scores out of shown lines, so they are checked within ranges. Screens are split as in the
 * menu tests, one per "show".
 */
using System.Linq;
using Xunit;

/// <summary>Jobs 4 to 7: walking, singing, the song spreading and the end of the stage.</summary>
public class StageTests : Play
{
    /// <summary>Follows the melody with the mouse (see the README), then lets the song spread.</summary>
    static readonly string[] FollowStageOne = { "load fase_1", "click Sing", "mouse -4 0", "down", "frames 60", "show",
        "frames 60", "show", "frames 30", "mouse -4 1", "frames 60", "mouse -4 0", "frames 150", "up", "frames 600", "show" };

    [Fact]
    public void PlayerPerchesOnTheNearestPerchThenWalksToAClickedBranch()
    {
        string output = From("fase_1", "frames 60", "show", "mouse -5 -2", "down", "frames 1", "up", "frames 200", "show");
        string[] screens = output.Split("scene ");

        // After 60 frames the player sits at (0, -1.4); the click at (-5, -2) ends with it near
        // (-5, -1), above the clicked point rather than on it. Number with "at (" reads x and with
        // ", " reads y.
        Assert.Equal("Player at (0, -1.4) rot 0 | Sprite - RGBA(1, 1, 1, 1)", Shown(screens[1], "Player"));
        Assert.InRange(Number(Shown(screens[2], "Player"), "at ("), -5.02f, -4.98f);
        Assert.InRange(Number(Shown(screens[2], "Player"), ", "), -1.02f, -0.98f);
    }

    [Fact]
    public void AFastPlayerStopsOnItsPerchInsteadOfSteppingPastIt()
    {
        // With no commands From only loads fase_1; the frames are then run through Engine.Frame
        // directly so speed can be raised first.
        From("fase_1");
        Player player = UnityEngine.GameObject.Find("Player").GetComponent<Player>();
        player.speed = 6;
        for (int i = 0; i < 60; i++)
            UnityEngine.Engine.Frame();

        Assert.InRange(UnityEngine.Vector2.Distance(player.transform.position, player.destination), 0, 0.02f);
    }

    [Fact]
    public void FollowingTheMelodyPassesWithThreeStarsAndOpensTheNextStage()
    {
        // Screens 1 to 3 come from FollowStageOne's three shows, screens[4] from NextStage and
        // screens[5] from the menu.
        string[] screens = From("menufase", FollowStageOne.Concat(new[] { "click NextStage", "show", "load menufase", "show" })
            .ToArray()).Split("scene ");

        Assert.DoesNotContain("Sing at", screens[1]);
        Assert.Contains("Background at", screens[1]);
        Assert.EndsWith("rot 0 | Sprite - RGBA(1, 1, 1, 1) | Animator mouthClosed=True", Shown(screens[1], "LyreHead"));
        // After 120 frames, holding at (-4, 0), the head is tilted with its mouth open, and the
        // spawned MiniGame and Particles sit at the pointer.
        Assert.EndsWith("rot 18.4 | Sprite - RGBA(1, 1, 1, 1) | Animator mouthClosed=False", Shown(screens[2], "LyreHead"));
        Assert.Equal("MiniGame(Clone) at (-4, 0) rot 0 | Audio playing", Shown(screens[2], "MiniGame(Clone)"));
        Assert.Equal("Particles at (-4, 0) rot 0", Shown(screens[2], "Particles"));
        Assert.DoesNotContain("LyreHead at", screens[3]);
        Assert.EndsWith("RGBA(0, 0, 1, 1)", Shown(screens[3], "Bird3"));
        Assert.Contains("\"Birds reached: 3\"", Shown(screens[3], "BirdsReached"));
        Assert.Contains("\"Birds that sang back: 3\"", Shown(screens[3], "BirdsSangBack"));
        float error = Number(Shown(screens[3], "Error"), "Error: ");
        Assert.InRange(error, 0, 0.5f);
        // The total is 4500 less the error, within two decimals.
        Assert.Equal(4500 - error, Number(Shown(screens[3], "Total"), "Total: "), 2);
        Assert.Contains("\"Next\"", Shown(screens[3], "NextLabel"));
        Assert.StartsWith("dialogos_2", screens[4]);
        Assert.EndsWith("Image 3stars", Shown(screens[5], "Stars1"));
        Assert.EndsWith("Image fase_2 | Button on", Shown(screens[5], "Stage2"));
    }

    [Fact]
    public void NeverHoldingFailsAndTryAgainReopensTheStageKeepingTheEarlierStagesStars()
    {
        // fase_2's show is screens[4]; no button is pressed after Sing there, only frames run.
        string[] screens = From("menufase", FollowStageOne.Concat(new[] { "load fase_2", "click Sing", "frames 900", "show",
            "click NextStage", "show", "load menufase", "show" }).ToArray()).Split("scene ");

        Assert.EndsWith("RGBA(1, 0, 0, 1)", Shown(screens[4], "Bird1"));
        Assert.EndsWith("RGBA(1, 1, 1, 1)", Shown(screens[4], "Bird3"));
        Assert.Contains("\"Birds reached: 2\"", Shown(screens[4], "BirdsReached"));
        Assert.InRange(Number(Shown(screens[4], "Error"), "Error: "), 29.8f, 30.2f);
        Assert.Contains("\"Try Again\"", Shown(screens[4], "NextLabel"));
        Assert.StartsWith("dialogos_2", screens[5]);
        // Stage one keeps its three stars while stage two has none and stage three stays locked.
        Assert.EndsWith("Image 3stars", Shown(screens[6], "Stars1"));
        Assert.EndsWith("Image 0stars", Shown(screens[6], "Stars2"));
        Assert.EndsWith("Image - | Button off", Shown(screens[6], "Stage3"));
    }

    [Fact]
    public void HoldingOffTheGuideAddsTheSquaredDistanceAndRestsAddNothing()
    {
        // The button is held at (-4, 0.5) through all 900 frames after Sing.
        string output = From("fase_1", "click Sing", "mouse -4 0.5", "down", "frames 900", "show");

        Assert.InRange(Number(Shown(output, "Error"), "Error: "), 7.4f, 7.5f);
    }
}
