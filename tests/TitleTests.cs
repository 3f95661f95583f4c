/*
 * Checks the title: button and logo layout as fractions of the screen, the logo's colour change,
 * the hover scaling, and the credits backdrop and panels. It also checks the option volume slide,
 * quit, and the one-line messages for unknown objects or handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class TitleTests
{
    /// <summary>
    /// Allows half a unit either way on x and y.
    /// </summary>
    static void At(string name, float x, float y)
    {
        Assert.Equal(x, Position(name).x, 0.5f);
        Assert.Equal(y, Position(name).y, 0.5f);
    }

    [Fact]
    public void ButtonsAndLogoAreLaidOutFromTheScreenAndAnswerHover()
    {
        var game = new Game();
        game.Do("wait 1");
        foreach (var button in new[] { "start", "OPTION", "QUIT", "Cradit_" })
            Assert.Equal(new Vector2(384, 108), Size(button));
        // start and OPTION sit at 0.2 and 0.8 of width at half height, QUIT at 0.5 by 0.2, and
        // Cradit_ at 0.1 by 0.05. At 1280x720 start is therefore at 256, 360.
        At("start", 384, 540);
        At("OPTION", 1536, 540);
        At("QUIT", 960, 216);
        At("Cradit_", 192, 54);
        Assert.Equal(new Vector2(960, 108), Size("LOGO"));
        At("LOGO", 960, 972);
        var colour = Get<Image>("LOGO").color;
        game.Do("wait 0.5");
        Assert.NotEqual(colour, Get<Image>("LOGO").color);

        game.Do("screen 1280 720", "wait 1.1");
        At("start", 256, 360);
        At("OPTION", 1024, 360);
        At("QUIT", 640, 144);
        At("Cradit_", 128, 36);

        // Hovering first shrinks the icon below 0.5, then grows start to 2. Leaving restores 1 and
        // 0.5 within 0.6 seconds.
        game.Do("enter start", "wait 0.1");
        Assert.True(Scale("start icon").x < 0.5f);
        game.Do("wait 0.5");
        Assert.Equal(2, Scale("start").x);
        game.Do("exit start", "wait 0.6");
        Assert.Equal(1, Scale("start").x);
        Assert.Equal(0.5f, Scale("start icon").x);
    }

    [Fact]
    public void CreditsOpenOverABackdropAndCloseOnItsTap()
    {
        var game = new Game();
        game.Do("wait 1", "click Cradit_", "wait 0.5");
        // The backdrop fades in, its alpha rising between 0.5 and 1.1 seconds.
        float alpha = Get<Image>("backdrop").color.a;
        Assert.True(alpha > 0);
        game.Do("wait 0.6");
        Assert.True(Get<Image>("backdrop").color.a > alpha);
        Assert.Equal(new Vector2(1920, 1080), Size("backdrop"));
        foreach (var (panel, x, y) in new[] { ("Q", 576f, 540f), ("Lena Park", 1344f, 324f), ("Tom Varga", 960f, 864f) })
        {
            Assert.Equal(new Vector3(2, 1, 1), Scale(panel));
            At(panel, x, y);
        }

        // A tap on the backdrop shrinks it to zero and scales every panel to zero.
        game.Do("click backdrop", "wait 0.6");
        Assert.Equal(new Vector2(0, 0), Size("backdrop"));
        foreach (var panel in new[] { "Q", "Lena Park", "Tom Varga" })
            Assert.Equal(new Vector3(0, 0, 0), Scale(panel));
    }

    [Fact]
    public void OptionSlidesTheVolumeInAndTheVolumeFollowsIt()
    {
        var game = new Game();
        game.Do("wait 1", "click OPTION", "wait 1.5");
        // OPTION slides off the right edge while the slider takes its place and QUIT moves left.
        Assert.True(Position("OPTION").x > 1920);
        At("Slider (1)", 1344, 216);
        At("QUIT", 384, 216);
        // A slider value of 0.7 gives a music volume of 0.5, not 0.7.
        game.Do("slide Slider (1) 0.7", "wait 0.1");
        Assert.Equal(0.5f, Get<AudioSource>("Loadingscene").volume, 0.001f);
    }

    [Fact]
    public void QuitEndsTheHost()
    {
        var game = new Game();
        Assert.False(game.Do("wait 1", "click QUIT", "wait 1"));
        // Carriage returns are dropped so the check holds with either line ending.
        Assert.EndsWith("quit\n", game.Out.ToString().Replace("\r", ""));
    }

    [Fact]
    public void AnUnknownObjectOrAnUnwiredEventSaysSoInOneLine()
    {
        var game = new Game();
        // Failed commands each write one line but do not stop Do.
        Assert.True(game.Do("click nowhere", "down start", "show nowhere"));
        Assert.Equal(new[] { "no active object named nowhere", "start has no down handler", "no active object named nowhere" },
            game.Out.ToString().Replace("\r", "").TrimEnd().Split('\n'));
    }
}
