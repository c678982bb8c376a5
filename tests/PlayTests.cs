/*
 * Drives the game through Play.Frame one string per frame, as standard input would, and checks the
 * returned screen line, Console output, or engine and script state. xUnit builds a new instance
 * for each test, so the constructor runs first every time. It resets timeScale and reloads the
 * title because Engine, Time and Play's button list are static and outlive a test. Output
 * redirects Console so that printed sounds can be counted.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, through Play's own scenes and frames, then the rules the jobs rest on.
public class PlayTests
{
    public PlayTests()
    {
        // What a new run of the game starts with.
        Time.timeScale = 1;
        Play.Start();
    }

    static string Run(params string[] lines)
    {
        string screen = null;
        foreach (var line in lines)
            screen = Play.Frame(line);
        return screen;
    }

    static string[] Repeat(string line, int count) => Enumerable.Repeat(line, count).ToArray();

    /// <summary>
    /// Enters the chest's trigger on the first frame, then holds Space for the given number of
    /// frames without ever leaving it.
    /// </summary>
    static string[] AtChest(int spaces) => Repeat("Space", spaces).Prepend("OnTriggerEnter2D").ToArray();

    static StringWriter Output()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        return output;
    }

    [Fact]
    public void StartButtonClicksAndLoadsPlayerSelect()
    {
        var output = Output();
        Assert.Equal("PlayerSelect character=a", Run("Next"));
        Assert.Contains("AudioSource plays HitClip", output.ToString());
    }

    [Fact]
    public void CharacterArrowsClickAndStepTheSpriteWrappingBothWays()
    {
        Run("Next");
        // Capturing starts after the Next frame, so that frame's click sound is not among the six
        // counted below.
        var output = Output();
        // Splitting at = keeps only the sprite name, so PlayerSelect character=d gives d.
        var shown = new[] { "backchar", "nextchar", "nextchar", "nextchar", "nextchar", "nextchar" }.Select(w => Run(w).Split('=')[1]);
        Assert.Equal(new[] { "d", "a", "b", "c", "d", "a" }, shown);
        // Splitting at a phrase gives one piece more than its occurrences: six sounds give seven
        // pieces.
        Assert.Equal(6, output.ToString().Split("AudioSource plays HitClip").Length - 1);
    }

    [Fact]
    public void SelectButtonsLoadTheGameOrTheTitle()
    {
        Assert.Equal("Main", Run("Next", "back"));
        Assert.StartsWith("SampleScene time=20 world=WorldA rotation=0 trees=0", Run("Next", "Nexttoplay"));
    }

    [Fact]
    public void ArrowsTurnTheWorldTheirWayAndFaceThePlayer()
    {
        Run("Next", "Nexttoplay");
        // By these values each frame with an arrow held turns 3 degrees and idle frames turn
        // nothing, so two right frames give 6 and one left frame brings it back to 3.
        Assert.Contains("rotation=6 trees=0 facing=right", Run("RightArrow", "RightArrow"));
        Assert.Contains("rotation=3 trees=0 facing=left", Run("LeftArrow", "", ""));
    }

    [Fact]
    public void SpaceAtTheChestTakesASeedAndPlantsATreeInFrontOnTheWorld()
    {
        Run("Next", "Nexttoplay");
        Assert.Contains("trees=1", Run(AtChest(4)));
        var tree = Engine.Objects.Single(o => o.transform.parent == Play.Find("World").transform);
        Assert.Equal(new Vector3(2.15f, 0.85f, 15f), tree.transform.position);
        // The expected 29.5 is the 19.5 seconds left after five 0.1 s frames, plus 10.
        Assert.InRange(TimeManager.timeValue, 29.4f, 29.6f);
    }

    [Fact]
    public void NoSeedPlantsNothingAndWalkingRestartsTheWait()
    {
        Run("Next", "Nexttoplay");
        Assert.Contains("trees=0", Run(Repeat("Space", 10)));
        Run("OnTriggerEnter2D", "Space", "OnTriggerExit2D", "Space", "Space", "RightArrow", "");
        Assert.Contains("trees=0", Run("Space", "Space"));
        Assert.Contains("trees=1", Run("Space"));
    }

    [Fact]
    public void ClockCountsDownFromTwentyAndHoldsTheGameStillAtZero()
    {
        Run("Next", "Nexttoplay");
        Assert.Contains("time=19 ", Run(Repeat("", 10)));
        // Two hundred frames are 20 s, enough to reach zero; -?0 also accepts a negative zero.
        Assert.Matches("time=-?0 .*timeScale=0$", Run(Repeat("", 200)));
        // With timeScale 0, deltaTime is 0, so the held arrow leaves the world at rotation 0.
        Assert.Contains("rotation=0", Run("RightArrow"));
    }

    [Fact]
    public void FiveTreesChangeTheWorld()
    {
        Run("Next", "Nexttoplay");
        Assert.Contains("world=WorldA rotation=0 trees=5", Run(AtChest(16)));
        Assert.Contains("world=WorldB rotation=0 trees=5", Run("", ""));
    }

    [Fact]
    public void TwentyTreesEndTheGameWithTheOverlayAndItsBackButton()
    {
        Run("Next", "Nexttoplay");
        Run(AtChest(61));
        Assert.Contains("world=WorldE rotation=0 trees=20 facing=right pause=hidden end=shown", Run("", ""));
        Assert.Equal("PlayerSelect character=a", Run("backscene"));
    }

    [Fact]
    public void ASecondGameStartsAtNoTrees()
    {
        Run("Next", "Nexttoplay");
        Run(AtChest(16));
        Run("P", "backscene", "Nexttoplay", "", "");
        Assert.Equal(0, CharacterController.TreeCounterforevo);
        Assert.Contains("world=WorldA rotation=0 trees=0", Run(""));
    }

    [Fact]
    public void PTogglesPauseAndOnlyShownButtonsTakeClicks()
    {
        Run("Next", "Nexttoplay");
        // Before P shows the pause buttons, backscene reaches no active button and the scene
        // stays.
        Assert.StartsWith("SampleScene", Run("backscene"));
        var paused = Run("P", "RightArrow");
        Assert.Contains("rotation=0 trees=0 facing=right pause=shown end=hidden timeScale=0", paused);
        Assert.EndsWith("pause=hidden end=hidden timeScale=1", Run("P"));
        // P pauses on one frame and the startbtn click resumes on the next.
        Assert.EndsWith("pause=hidden end=hidden timeScale=1", Run("P", "startbtn"));
        Assert.Equal("PlayerSelect character=a", Run("P", "backscene"));
    }

    [Fact]
    public void PushMovesItsObjectThreeLeftEachFrame()
    {
        Run("Next", "Nexttoplay");
        // Found by GameObject's default name, it starts at (0, -5, 0), and two frames move it to x
        // = -6.
        var moved = Engine.Objects.Single(o => o.name == "New Game Object");
        Assert.Equal(new Vector3(0, -5, 0), moved.transform.position);
        Run("", "");
        Assert.Equal(new Vector3(-6, -5, 0), moved.transform.position);
    }
}
