using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job through the Player's own command loop and scene table, with the data in a fresh folder.
/// </summary>
public class GameTests : IDisposable {
    private readonly string folder = Directory.CreateTempSubdirectory().FullName;

    public GameTests() {
        Application.persistentDataPath = this.folder;
    }

    public void Dispose() {
        Directory.Delete(this.folder, true);
    }

    // Commands are read one at a time, so a script can look at the game between two of them.
    private class Commands : TextReader {
        private readonly IEnumerator<string> lines;

        public Commands(IEnumerable<string> lines) {
            this.lines = lines.GetEnumerator();
        }

        public override string ReadLine() {
            return this.lines.MoveNext() ? this.lines.Current : null;
        }
    }

    private string Play(IEnumerable<string> commands) {
        StringWriter output = new StringWriter();
        Program.Run(new Commands(commands), output);
        return output.ToString();
    }

    private string Play(params string[] commands) {
        return this.Play((IEnumerable<string>)commands);
    }

    private string Data {
        get { return File.ReadAllText(Path.Combine(this.folder, "data")); }
        set { File.WriteAllText(Path.Combine(this.folder, "data"), value); }
    }

    private static string Lines(params string[] lines) {
        return string.Join(Environment.NewLine, lines) + Environment.NewLine;
    }

    private static int Count(string output, string line) {
        return output.Split(Environment.NewLine).Count(l => l == line);
    }

    // A click on the tile's centre where the camera shows it now: 90 pixels a unit.
    private static string Click(SlotC slot) {
        Vector3 camera = SceneC.SC.transform.position;
        Vector3 position = slot.transform.position;
        return string.Format(CultureInfo.InvariantCulture, "click {0} {1}",
            (position.x - camera.x + 4) * 90, (position.y - camera.y + SceneC.SC.Ratio) * 90);
    }

    // The tiles that Classic lets the player hop onto: above it and less than 2 units away.
    private static SlotC[] NextSlots() {
        Vector3 player = UnityEngine.Object.FindObjectsOfType<PlayerC>()[0].transform.position;
        return UnityEngine.Object.FindObjectsOfType<SlotC>().Where(slot => {
            Vector3 position = slot.transform.position;
            return player.y < position.y
                && Math.Sqrt(Math.Pow(position.x - player.x, 2) + Math.Pow(position.y - player.y, 2)) < 2;
        }).ToArray();
    }

    private static readonly string menu = Lines("scene: main scene", "text: 0", "text: Highest score", "text: Classic");

    [Fact]
    public void MenuShowsBestScoreAndModeWhileTheTrackScrolls() {
        string output = this.Play("show", "wait 3", "show");

        Assert.Equal("scene: main scene" + Environment.NewLine + menu + menu, output);
        Assert.True(SceneC.SC.transform.position.y > SceneC.SC.Ratio + 2.5f);
    }

    [Fact]
    public void ModeSignChangesModeAndBestScore() {
        this.Data = Lines("3", "5", "1");

        string output = this.Play("show", "click 360 955", "show", "click 135 955", "show", "click 360 1200", "show");

        Assert.Equal(Lines("scene: main scene",
            "scene: main scene", "text: 5", "text: Highest score", "text: Incomplete track",
            "scene: main scene", "text: 3", "text: Highest score", "text: Classic",
            "scene: main scene", "text: 5", "text: Highest score", "text: Incomplete track",
            "scene: main scene", "text: 5", "text: Highest score", "text: Incomplete track"), output);
    }

    [Fact]
    public void PlayButtonLoadsTheChosenModeOnlyWhenClicked() {
        this.Data = Lines("0", "0", "1");

        Assert.Equal(Lines("scene: main scene"), this.Play("click 40 40", "wait 3"));
        Assert.Equal(Lines("scene: main scene", "scene: Incomplete track scene"), this.Play("click 360 640", "wait 3"));
    }

    [Fact]
    public void ClassicScoresHopsAndEndsWhenThePlayerFallsBelowTheView() {
        string output = this.Play("click 360 640", "wait 3", "click 225 156", "show", "click 360 234", "show", "wait 5", "show");

        Assert.Equal(Lines("scene: main scene", "scene: Classic scene",
            "sound: click 2", "scene: Classic scene", "text: 1",
            "sound: click 2", "scene: Classic scene", "text: 2"), output.Substring(0, output.IndexOf("sound: game over 2")));
        Assert.EndsWith(Lines("scene: Classic scene", "text: 2", "text: Highest score", "text: 2", "text: Classic"), output);
        Assert.Equal("2", this.Data.Split('\n')[0].Trim());
    }

    [Fact]
    public void ClassicIgnoresClicksOffTheNextTiles() {
        // The player's own tile, the tile two rows above it, and left of the first column.
        string output = this.Play("click 360 640", "wait 3", "click 360 78", "click 360 390", "click 10 156", "wait 2", "show");

        Assert.Equal(Lines("scene: main scene", "scene: Classic scene", "scene: Classic scene", "text: 0"), output);
    }

    [Fact]
    public void ClassicEndsOnAHiddenNextTile() {
        IEnumerable<string> Script() {
            yield return "click 360 640";
            yield return "wait 3";
            // Hops on shown tiles until a hidden one is next to the player.
            SlotC hidden;
            while ((hidden = NextSlots().FirstOrDefault(slot => !slot.renderer.enabled)) == null) {
                yield return Click(NextSlots().First(slot => slot.renderer.enabled));
            }
            yield return Click(hidden);
            yield return "wait 1";
            yield return "show";
        }

        string output = this.Play(Script());

        int score = Count(output, "sound: click 2");
        Assert.Equal(1, Count(output, "sound: game over 2"));
        Assert.EndsWith(Lines("text: " + score, "text: Highest score", "text: " + score, "text: Classic"), output);
        Assert.Equal(score.ToString(), this.Data.Split('\n')[0].Trim());
    }

    [Fact]
    public void IncompleteTrackRunnerScoresOnFilledGapsUntilItStepsOffTheTrack() {
        this.Data = Lines("0", "0", "1");
        IEnumerable<string> Script() {
            yield return "click 360 640";
            yield return "wait 3";
            // Row 4 is all gaps: each shown one is filled.
            foreach (SlotC gap in UnityEngine.Object.FindObjectsOfType<SlotC>().Where(slot => slot.Row == 4 && slot.renderer.enabled).ToArray()) {
                Assert.Equal(.5f, gap.transform.localScale.x);
                yield return Click(gap);
                Assert.Equal(.9f, gap.transform.localScale.x);
            }
            yield return "wait 30";
            yield return "show";
        }

        string output = this.Play(Script());

        int score = Count(output, "sound: click 2");
        Assert.True(score >= 2);
        Assert.EndsWith(Lines("scene: Incomplete track scene", "text: " + score, "text: Highest score", "text: " + score, "text: Incomplete track"), output);
        Assert.Equal(Lines("0", score.ToString(), "1"), this.Data);
    }

    [Fact]
    public void IncompleteTrackWaitsWhenASolidTileIsClicked() {
        this.Data = Lines("0", "0", "1");

        // The runner's own tile, then a tile of row 3.
        string output = this.Play("click 360 640", "wait 3", "click 360 390", "click 360 545", "wait 3", "show");

        Assert.Equal(Lines("scene: main scene", "scene: Incomplete track scene", "scene: Incomplete track scene", "text: 0"), output);
    }

    [Fact]
    public void PlayButtonOnTheEndScreenReplaysTheMode() {
        string output = this.Play("click 360 640", "wait 3", "click 225 156", "wait 5", "click 360 640", "wait 3");

        Assert.EndsWith(Lines("sound: game over 2", "scene: Classic scene"), output);
    }

    [Fact]
    public void BackLeavesAGameSceneAndQuitsFromTheMenu() {
        string output = this.Play("click 360 640", "wait 3", "back", "back", "show");

        Assert.Equal(Lines("scene: main scene", "scene: Classic scene", "scene: main scene", "quit"), output);
    }

    [Fact]
    public void BestScoresAndTheLastModeOutliveTheProgram() {
        File.WriteAllText(Path.Combine(this.folder, "best score"), Lines("4"));

        // A Classic run scoring 1, then the other mode is chosen and played.
        string output = this.Play("show", "click 360 640", "wait 3", "click 225 156", "wait 5", "show",
            "back", "click 360 955", "click 360 640", "wait 3", "back");

        Assert.StartsWith(Lines("scene: main scene", "scene: main scene", "text: 4", "text: Highest score", "text: Classic"), output);
        Assert.Contains(Lines("text: 4", "text: Highest score", "text: 1", "text: Classic"), output);
        Assert.False(File.Exists(Path.Combine(this.folder, "best score")));
        Assert.Equal(Lines("4", "0", "1"), this.Data);
        Assert.Equal(Lines("scene: main scene", "scene: main scene", "text: 0", "text: Highest score", "text: Incomplete track"), this.Play("show"));
    }
}
