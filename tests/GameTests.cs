/*
 * Tests the game only through Program's typed commands and the static engine state, which each
 * test's constructor rebuilds. The constructor captures console output, starts at the cover and
 * presses Start, after which the tests expect the level. FlyAt steers the bird and checks the
 * pieces, background speeds and camera depth after a crash or finish. The tests check flapping and
 * tilt, scrolling, each pipe, the finish and the cover.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Plays the jobs with the start's typed commands.
public class GameTests
{
    readonly System.IO.StringWriter console = new();

    public GameTests()
    {
        Console.SetOut(console);
        Program.Begin();
        Program.Command("press Start");
    }

    static Transform Of(string name) => Program.Find(name).transform;

    // Clicks below height y until Retry or Finish shows; checks the pieces and the camera's z.
    static void FlyAt(float y, bool shattered, float z)
    {
        GameObject bird = Program.Find("Bird");
        // At most 600 commands run, one frame each, which is about ten seconds of play.
        for (int i = 0; i < 600 && Program.Find("Retry") == null && Program.Find("Finish") == null; i++)
            Program.Command(Of("Bird").position.y < y ? "click" : "wait 1");
        Assert.Equal(shattered, Program.Find("Retry") != null);
        // Uses the bird held from before the flight, so its last position counts even after it has
        // left the scene. Exactly two pieces there means it shattered.
        Assert.Equal(shattered ? 2 : 0, SceneManager.objects.Count(o => o.name.StartsWith("Piece") && o.transform.position.Equals(bird.transform.position)));
        Assert.Equal(shattered, background.currentSpeed.All(speed => speed == 0));
        Program.Command("wait 120");
        // Runs two more seconds, then compares at one decimal place.
        Assert.Equal(z, Of("Main Camera").position.z, 1);
    }

    [Fact]
    public void ClickFlapsOnceWhilePlayingAndTiltStaysWithinMaxAngle()
    {
        Program.Command("click");
        // Force 3 less one frame of gravity, 9.81/60 ≈ 0.1635, gives about 2.8365, so a flap is
        // expected to set the velocity rather than add to it.
        Assert.Equal(3 - 9.81f / 60, Program.Find("Bird").GetComponent<Rigidbody2D>().velocity.y, 4);
        Program.Command("click");
        Assert.Single(console.ToString().Split('\n'), line => line.Trim() == "sound: Bird");
        // Clicks for 330 frames, which is 5.5 s, then waits two seconds without clicking.
        for (int i = 0; i < 330; i++)
            Program.Command("click");
        Assert.Equal(40, Of("Bird").eulerAngles.z);
        Program.Command("wait 120");
        Assert.Equal(-40, Of("Bird").eulerAngles.z);
    }

    [Fact]
    public void BackgroundScrollsAndWrapsButPGAndPipesMove()
    {
        Assert.Equal(3 - 0.7f / 60, Of("Pipe").position.x, 5);
        // With the constructor's frame this makes 60 frames, one second, so each layer that
        // started at 0 should sit at minus its speed.
        Program.Command("wait 59");
        background layers = Program.Find("Background").GetComponent<background>();
        for (int i = 0; i < 7; i++)
            Assert.Equal(-layers.speed[i], layers.bgTransform[i].position.x, 3);
        layers.bgTransform[0].position.x = layers.bgTransform[6].position.x = -17.849f;
        Program.Command("wait 1");
        // Layer1 moves from -17.849 to about -17.8507, past -17.85, and is expected to jump ahead
        // by 35.7. PG also passes that point but is expected not to wrap.
        Assert.Equal(-17.849f - 0.1f / 60 + 2 * 17.85f, layers.bgTransform[0].position.x, 3);
        Assert.Equal(-17.849f - 0.7f / 60, layers.bgTransform[6].position.x, 3);
    }

    [Fact]
    public void SolidPipeShattersTheBirdOnceAndRetryLaysTheLevelOutAfresh()
    {
        // A second bird meets the same pipe in the same frame: still two pieces.
        GameObject bird = Program.Find("Bird");
        // The clone is also named Bird, so Find still returns the original, which was added first.
        UnityEngine.Object.Instantiate(bird, bird.transform.position, Quaternion.identity);
        FlyAt(4, true, -5);
        Assert.StartsWith("scene 1: ", Program.Command("press Retry"));
        Assert.Equal(-10, Of("Main Camera").position.z);
        Assert.Null(Program.Find("Retry") ?? Program.Find("Piece1"));
    }

    [Fact]
    public void TriggerPipeShattersWhatEntersWithoutFinish()
    {
        FlyAt(-4, true, -10);
        Assert.Null(Program.Find("Bird") ?? Program.Find("Finish"));
    }

    [Fact]
    public void HouShowsFinishWhichLeadsBackToTheCover()
    {
        FlyAt(0, false, -10);
        Program.Command("hover Finish");
        Assert.Equal(1.2f, Of("Finish").localScale.x);
        Assert.StartsWith("scene 0: ", Program.Command("press Finish"));
    }

    [Fact]
    public void CoverShowsTipsPlaysHoverSoundAndQuits()
    {
        // Loads the cover again over the level that the constructor entered.
        Program.Begin();
        Program.Command("press Tips");
        Assert.All(new[] { "Black", "Covertips", "Confirm" }, name => Assert.NotNull(Program.Find(name)));
        Program.Command("hover Tips");
        Assert.Contains("sound: Tips", console.ToString());
        Program.Command("hover Quit");
        Assert.Equal(1.2f, Of("Quit").localScale.x);
        Assert.Equal("quit", Program.Command("press Quit"));
        // hasQuit is static, so it is reset for the tests that follow.
        Application.hasQuit = false;
    }
}
