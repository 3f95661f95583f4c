/*
 * Checks the four skills, pause and its menu, restart, back to map, quit, and how the HUD lays out
 * in landscape and portrait. Most tests start from InLevelWithFoes, which waits 2.1 seconds so the
 * first burst is out. Named counts active objects by name, while Game.Count counts by tag.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class SkillTests
{
    static int Named(string name) => Scene.Active().Count(r => r.name == name);

    static Game InLevelWithFoes(int level)
    {
        var game = new Game();
        game.EnterLevel(level);
        game.Do("wait 2.1");
        Assert.NotEmpty(Foes());
        return game;
    }

    [Fact]
    public void SkillOneFellsEveryFoeThenCoolsDown()
    {
        var game = InLevelWithFoes(1);
        var foes = Foes();
        game.Do("click POW1_bu", "wait 0.1");
        Assert.True(Get<AudioSource>("power_0").isPlaying);
        // Skill one zeroes every foe at once and puts one powereffect3 on each.
        Assert.All(foes, f => Assert.Equal(0, f.GetComponent<enemies>().HP));
        Assert.Equal(foes.Length, Named("powereffect3(Clone)"));
        game.Do("wait 1.1");
        Assert.All(foes, f => Assert.True(f == null));
        var cooldown = Get<Skill>("Skillset").POWERIMA[0];
        // At 5 seconds after the click the fill is 0.5, and it reaches 0 by about 10. That fits a
        // ten-second cooldown falling from full.
        game.Do("wait 3.8");
        Assert.Equal(0.5f, cooldown.fillAmount, 0.02f);
        Assert.Equal(foes.Length, Named("powereffect3(Clone)"));
        game.Do("wait 0.2");
        Assert.Equal(0, Named("powereffect3(Clone)"));

        Assert.NotEmpty(Foes());
        // A click during cooldown harms no foe.
        game.Do("click POW1_bu", "wait 0.1");
        Assert.All(Foes(), f => Assert.True(f.GetComponent<enemies>().HP > 0));
        game.Do("wait 5");
        Assert.Equal(0, cooldown.fillAmount, 0.01f);
        game.Do("wait 0.2", "click POW1_bu", "wait 0.1");
        Assert.All(Foes(), f => Assert.Equal(0, f.GetComponent<enemies>().HP));
    }

    [Fact]
    public void SkillTwoStunsEveryFoeForItsWaitTime()
    {
        var game = InLevelWithFoes(1);
        game.Do("wait 1");
        var foe = Foes()[0];
        game.Do("click POW2_bu", "wait 0.1");
        // One powereffect4 per foe.
        Assert.Equal(Foes().Length, Count("powereffect4(Clone)"));
        var stood = foe.transform.position;
        // At 2.9 seconds after the click a foe is still frozen in AIACtion 1; by 3.2 it has moved.
        game.Do("wait 2.8");
        Assert.Equal(1, foe.GetComponent<enemies>().AIACtion);
        Assert.Equal(stood, foe.transform.position);
        game.Do("wait 0.3");
        Assert.NotEqual(stood, foe.transform.position);
        game.Do("wait 1.8");
        // The stun effects last about 5 seconds, past the freeze.
        Assert.Equal(6, Count("powereffect4(Clone)"));
        game.Do("wait 0.2");
        Assert.Equal(0, Count("powereffect4(Clone)"));
    }

    [Fact]
    public void SkillThreeCallsHelpersThatWakeAndCutAFoe()
    {
        var game = InLevelWithFoes(3);
        var hero = Position("mainCha_Walk_0");
        game.Do("click POW3_bu", "wait 0.0334");
        var helpers = GameObject.FindGameObjectsWithTag("suppoter");
        // Level 3's limit of 3 yields 4 helpers, all placed at the hero plus (1, 0, 1).
        Assert.Equal(4, helpers.Length);
        Assert.All(helpers, h => Assert.Equal(hero + new Vector3(1, 0, 1), h.transform.position));
        game.Do("wait 0.8");
        Assert.All(helpers, h => Assert.Equal(2, h.GetComponent<supporter_1>().Movement));
        game.Do("wait 0.3");
        Assert.All(helpers, h => Assert.NotNull(h.GetComponent<supporter_1>().target));
        // Helpers start moving by about 0.83 seconds and have a target by 1.13. Some foe must drop
        // below its level 3 HP of 40 within 4 seconds.
        game.Until(() => Foes().Any(f => f.GetComponent<enemies>().HP < 40), 4);
    }

    [Fact]
    public void SkillFourKeepsTheHeroUnharmedForTenSeconds()
    {
        var game = InLevelWithFoes(1);
        var status = Get<Player_Statud>("gamemaneger");
        int hp = status.HP;
        // The shield follows the hero even while it walks.
        game.Do("click POW4_bu", "down R_BU", "wait 0.5", "up R_BU");
        Assert.Equal(Position("mainCha_Walk_0"), Position("powereffect6(Clone)"));
        // The bar sits at half width, 0.1 height, and drains 0.05 a second: 0.95 at 0.5 seconds
        // and 0.5 at 5.
        Assert.Equal(new Vector3(960, 108, 0), Position("immortalsBar"));
        Assert.Equal(0.95f, Get<Slider>("immortalsBar").value, 0.01f);
        status.attack = true;
        game.Do("wait 4.5");
        Assert.Equal(hp, status.HP);
        Assert.True(status.immortals);
        Assert.Equal(0.5f, Get<Slider>("immortalsBar").value, 0.01f);
        game.Do("wait 5.1");
        Assert.Null(Find("powereffect6(Clone)"));
        // After about 10 seconds the shield is gone, and immortality may remain only as post-hit
        // Afterttack.
        Assert.False(status.immortals && !status.Afterttack);
        game.Do("wait 5");
        Assert.True(Position("immortalsBar").y < 0);
    }

    [Fact]
    public void PauseStopsTheBattleAndShowsTheMenuUntilItIsPressedAgain()
    {
        var game = InLevelWithFoes(3);
        game.Do("click POW3_bu", "click POW2_bu", "wait 1.5");
        var foes = Foes();
        var helper = GameObject.FindWithTag("suppoter");
        var stun = GameObject.FindWithTag("powereffect4(Clone)").GetComponent<effect4destroy>();
        game.Do("click pause", "wait 0.1");
        Assert.True(Get<AudioSource>("PAUSE").isPlaying);
        var places = foes.Select(f => f.transform.position).ToList();
        var helperAt = helper.transform.position;
        float stunTime = stun.timeToDestroy, cooldown = Get<Skill>("Skillset").delay_Sk2;
        var alpha = Get<Image>("pause").color.a;
        // While paused, foes, helpers, the stun timer and the skill 2 delay hold still. The pause
        // image's alpha keeps changing.
        game.Do("wait 3.3");
        Assert.Equal(places, foes.Select(f => f.transform.position));
        Assert.Equal(helperAt, helper.transform.position);
        Assert.Equal(foes.Length, Foes().Length);
        Assert.Equal(stunTime, stun.timeToDestroy);
        Assert.Equal(cooldown, Get<Skill>("Skillset").delay_Sk2, 0.04f);
        Assert.NotEqual(alpha, Get<Image>("pause").color.a);
        // The menu uses the same places as Overlay with a low row of 324.
        foreach (var (button, x, y) in new[] { ("RESTAR", 960f, 756f), ("BacktoTheMAp", 960f, 540f), ("option", 576f, 324f), ("quit", 1344f, 324f) })
        {
            Assert.Equal(new Vector3(x, y, 0), Position(button));
            Assert.True(Size(button).x > 0);
        }

        // Option slides option_G into quit's place and drops quit below the screen; a second click
        // swaps them back.
        game.Do("click option", "wait 1.1");
        Assert.Equal(new Vector3(1344, 324, 0), Position("option_G"));
        Assert.True(Position("quit").y < 0);
        // The 0.4 set here shows up later as power_0's volume.
        game.Do("slide option_G 0.4", "click option", "wait 1.1");
        Assert.Equal(new Vector3(1344, 324, 0), Position("quit"));
        Assert.True(Position("option_G").y < 0);

        // Unpausing shrinks RESTAR to zero and resumes the timers, spawning and movement.
        game.Do("click pause", "wait 2.2");
        Assert.Equal(new Vector2(0, 0), Size("RESTAR"));
        Assert.True(stun.timeToDestroy > stunTime);
        Assert.True(Foes().Length > foes.Length);
        // Foes are matched to their old places by array index.
        Assert.Contains(foes, f => f && !f.transform.position.Equals(places[System.Array.IndexOf(foes, f)]));
        game.Do("click POW1_bu");
        Assert.True(Get<AudioSource>("power_0").isPlaying);
        Assert.Equal(0.4f, Get<AudioSource>("power_0").volume);
    }

    [Fact]
    public void RestartReloadsTheCityBackGoesToTheMapAndQuitEnds()
    {
        var game = new Game();
        game.EnterLevel(2);
        // Restart reloads level 2: the level UI and pause menu go and the loading tiles return.
        game.Do("click pause", "click RESTAR", "wait 0.1");
        Assert.Null(Find("Canvas_0"));
        Assert.Null(Find("PAUSEGAME"));
        Assert.Equal(24, Count("tagcloneBoX"));
        game.Do("wait 7", "click BG", "wait 0.1");
        // Level 2 foes are back at 30 HP.
        Assert.Equal(30, Get<enemies>("monster_W2_0").HP);
        Assert.True(Get<enemies_clone>("gamemaneger").enabled);
        Assert.True(Get<managingUI>("Canvas_0").enabled);

        game.Do("click pause", "click BacktoTheMAp", "wait 7", "click BG", "wait 0.1");
        Assert.NotNull(Find("Map"));
        Assert.Null(Find("gamemaneger"));
        game.Do("click BT1", "click confirm", "wait 7", "click BG", "wait 0.1");
        // Quit makes Do return false, and the last output line is "quit".
        Assert.False(game.Do("click pause", "click quit"));
        Assert.EndsWith("quit\n", game.Out.ToString().Replace("\r", ""));
    }

    [Fact]
    public void HudFollowsTheScreenInEitherOrientation()
    {
        var game = new Game();
        game.EnterLevel(1);
        Vector2 At(string name) => Get<RectTransform>(name).anchoredPosition;
        // In landscape, L_BU is 162 square and the POW buttons are spaced 178.2 apart in y.
        Assert.Equal((new Vector2(162, 162), new Vector2(81, 162)), (Size("L_BU"), At("L_BU")));
        Assert.Equal(new Vector2(324, 162), At("R_BU"));
        Assert.Equal((new Vector2(324, 324), new Vector2(162, -162)), (Size("Heal_BAR"), At("Heal_BAR")));
        Assert.Equal((new Vector2(81, 81), new Vector2(81, -243)), (Size("pause"), At("pause")));
        Assert.Equal((new Vector2(216, 216), new Vector2(-216, 108)), (Size("normal_ATTACK"), At("normal_ATTACK")));
        Assert.Equal(new[] { 405f, 583.2f, 761.4f, 939.6f }, new[] { 1, 2, 3, 4 }.Select(n => (float)System.Math.Round(At($"POW{n}_bu").y, 1)));
        Assert.Equal(new Vector3(960, 972, 0), Position("amount"));
        // Both buttons' x of 2420 lies beyond the 1920 width.
        Assert.Equal(new Vector2(2420, -162), At("pausebutton"));
        Assert.Equal(new Vector2(2420, -162), At("playbutton"));

        // After turning to portrait, sizes and anchors are recomputed; for example L_BU grows to
        // 192 and Heal_BAR shrinks to 288.
        game.Do("screen 1080 1920", "wait 0.1");
        Assert.Equal((new Vector2(192, 192), new Vector2(96, 192)), (Size("L_BU"), At("L_BU")));
        Assert.Equal(new Vector2(384, 192), At("R_BU"));
        Assert.Equal((new Vector2(288, 288), new Vector2(288, -288)), (Size("Heal_BAR"), At("Heal_BAR")));
        Assert.Equal(new Vector2(288, -288), At("pause"));
        Assert.Equal((new Vector2(288, 288), new Vector2(-172.8f, 144)), (Size("normal_ATTACK"), At("normal_ATTACK")));
        Assert.Equal(672, At("POW1_bu").y, 0.01f);
        Assert.Equal(new Vector3(540, 1728, 0), Position("amount"));
        // x 1580 lies beyond the 1080 portrait width.
        Assert.Equal(new Vector2(1580, -288), At("pausebutton"));
    }
}
