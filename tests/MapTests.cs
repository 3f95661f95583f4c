/*
 * Drives the title through the loading screen to the map and into a level, checking the loading
 * tiles tagged tagcloneBoX, the loading text, slider and music. It also checks the map's city pick
 * and confirm, and what each level sets up. The loading screen's kept objects survive each scene
 * change, and loads wait for a tap on BG.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MapTests
{
    [Fact]
    public void StartCoversTheScreenLoadsTheMapAndWaitsForATap()
    {
        var game = new Game();
        // At 1920x1080 the loading cover uses 24 tiles.
        game.Do("wait 1", "click start", "wait 0.1");
        Assert.Equal(24, Count("tagcloneBoX"));
        // Once restart_B is set the tiles have landed: their first children stay put for the next
        // 0.5 seconds.
        game.Until(() => Get<LOADING>("Loadingscene").restart_B, 2.1f);
        Vector3[] Tiles() => GameObject.FindGameObjectsWithTag("tagcloneBoX").Select(t => t.transform.GetChild(0).position).ToArray();
        var landed = Tiles();
        game.Do("wait 0.5");
        Assert.Equal(landed, Tiles());
        Assert.Equal("Loading...", Get<Text>("LoadingText").text);
        // A tap before loading finishes leaves the music clip unset. After 4.5 seconds the text
        // prompts for a touch, the slider is full, and the map has replaced the title.
        game.Do("click BG");
        Assert.Null(Get<AudioSource>("Loadingscene").clip);
        game.Do("wait 4.5");
        Assert.Equal("TOUCH SCREEN FOR PLAY", Get<Text>("LoadingText").text);
        Assert.Equal(1, Get<Slider>("Slider").value);
        Assert.NotNull(Find("Map"));
        Assert.Null(Find("start"));

        // The tap plays the map music, removes the tiles and clears the text.
        game.Do("click BG", "wait 0.1");
        Assert.Equal("mapscene", Get<AudioSource>("Loadingscene").clip.name);
        Assert.True(Get<AudioSource>("Loadingscene").isPlaying);
        Assert.Equal(0, Count("tagcloneBoX"));
        Assert.Equal("", Get<Text>("LoadingText").text);
        foreach (var kept in new[] { "Loadingscene", "BG", "LoadingText", "Slider", "Slider (1)", "box" })
            Assert.NotNull(Find(kept));
    }

    [Fact]
    public void AWidthChangeWhileTheTilesFlyInCoversTheNewScreen()
    {
        var game = new Game();
        // Changing to 1280x720 mid-flight gives 15 tiles instead of 24.
        game.Do("wait 1", "click start", "wait 0.5", "screen 1280 720");
        game.Until(() => Get<LOADING>("Loadingscene").restart_B, 2.1f);
        Assert.Equal(15, Count("tagcloneBoX"));
    }

    [Fact]
    public void PickingACityGrowsItsButtonShowsConfirmAndFlashesTheCaption()
    {
        var game = new Game();
        game.Do("wait 1", "click start", "wait 7", "click BG", "wait 1");
        var rest = Get<Image>("SUB").color;
        // Each channel of the SUB flash is at most 134/255. The flash changes within 0.1 seconds
        // and is back to its rest colour by about 1.2 seconds.
        game.Do("click BT1", "wait 0.5", "click BT3", "wait 0.1");
        var flash = Get<Image>("SUB").color;
        Assert.All(new[] { flash.r, flash.g, flash.b }, c => Assert.InRange(c, 0, 134 / 255f));
        game.Do("wait 0.1");
        Assert.NotEqual(flash, Get<Image>("SUB").color);
        game.Do("wait 1");
        Assert.Equal(1.5f, Scale("BT3").x);
        foreach (var other in new[] { "BT1", "BT2", "BT4", "BT5" })
            Assert.Equal(1f, Scale(other).x);
        // Confirm is 0.2 of width and height in size and sits at 0.9 of each.
        Assert.Equal(new Vector2(384, 216), Size("confirm"));
        Assert.Equal(new Vector3(1728, 972, 0), Position("confirm"));
        Assert.StartsWith("Muramasas city", Get<Text>("caption").text);
        game.Do("wait 1");
        Assert.Equal(rest, Get<Image>("SUB").color);

        // Each of the five cities gives its own caption, all mentioning LV.
        var lines = Enumerable.Range(1, 5).Select(n => { game.Do("click BT" + n); return Get<Text>("caption").text; }).ToList();
        Assert.Equal(5, lines.Distinct().Count());
        Assert.All(lines, line => Assert.Contains("LV", line));
    }

    [Theory]
    [InlineData(1, new[] { "simple building_b" }, 5, 150, 10f, 0)]
    [InlineData(2, new[] { "simple building_b", "simple buildings (1)", "simple buildings (2)" }, 3, 150, 30f, 0)]
    [InlineData(3, new[] { "japanese B", "simple buildings (1)", "simple buildings (2)" }, 4, 150, 40f, 3)]
    [InlineData(4, new[] { "building2towers", "simple buildings (1)", "simple buildings (2)" }, 6, 200, 120f, 5)]
    [InlineData(5, new[] { "building5new", "simple buildings (1)", "simple buildings (2)" }, 6, 250, 150f, 9)]
    public void ConfirmLoadsTheLevelAndSetsItUpFromThePick(int level, string[] buildings, int limit, int amount, float hp, int helpers)
    {
        var game = new Game();
        // Confirm with no city picked loads nothing, and sceneName stays "MAP".
        game.Do("wait 1", "click start", "wait 7", "click BG", "wait 1", "click confirm", "wait 0.1");
        Assert.Equal(0, Count("tagcloneBoX"));
        Assert.Equal("MAP", Get<LOADING>("Loadingscene").sceneName);

        game.Do("click BT" + level, "click confirm", "wait 0.1");
        Assert.Equal(24, Count("tagcloneBoX"));
        game.Do("wait 7", "click BG", "wait 0.1");
        Assert.Equal("MainScene", Get<AudioSource>("Loadingscene").clip.name);
        var all = new[] { "building5new", "building2towers", "japanese B", "simple building_b", "simple buildings (1)", "simple buildings (2)" };
        // Exactly the listed buildings are active among the six candidates.
        Assert.Equal(buildings.OrderBy(b => b), all.Where(b => Find(b) != null).OrderBy(b => b));
        var spawner = Get<enemies_clone>("gamemaneger");
        Assert.True(spawner.enabled);
        Assert.Equal(limit, spawner.Limitclone);
        Assert.Equal(amount, spawner._amount_OF_Enemy);
        Assert.Equal(hp, Get<enemies>("monster_W2_0").HP);
        // Foe tint is indexed by level: white, yellow, blue, green, red.
        Color[] colours = { Color.white, Color.yellow, Color.blue, Color.green, Color.red };
        Assert.Equal(colours[level - 1], Get<SpriteRenderer>("monster_W2_0").color);
        Assert.Equal(helpers, Get<Skill>("Skillset").limitCsuportter);
        Assert.True(Get<managingUI>("Canvas_0").enabled);
    }
}
