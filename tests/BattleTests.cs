/*
 * Plays a level through Game's command strings and frame waits, then reads scene objects by name
 * to check the hero's walk limits, the foe wave, damage and blinking, the normal attack and both
 * end overlays. Each test builds its own Game and enters level 1 or 2 with EnterLevel before
 * acting. A "wait 0.0334" is about one frame at the 30 frames per second that Until steps by.
 * Overlay holds the layout shared by the game-over and win screens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class BattleTests
{
    [Fact]
    public void HeroWalksBetweenItsLimitsWithTheCameraOnAFloorOfTiles()
    {
        var game = new Game();
        game.EnterLevel(1);
        // The camera starts on the hero's x, 3 above and 6 behind it on z.
        Assert.Equal(new Vector3(4.5f, 1, 0), Position("mainCha_Walk_0"));
        Assert.Equal(new Vector3(4.5f, 4, -6), Position("Main Camera"));
        var animator = Get<Animator>("mainCha_Walk_0");

        // One second of holding R_BU takes x from 4.5 to 7.5, so the hero walks 3 units a second,
        // and the camera x follows exactly; V_Main_C is 6 while walking right.
        game.Do("down R_BU", "wait 1");
        Assert.Equal(7.5f, Position("mainCha_Walk_0").x, 0.01f);
        Assert.Equal(6, animator.Integers["V_Main_C"]);
        Assert.Equal(7.5f, Position("Main Camera").x, 0.01f);
        // Four more seconds at 3 a second would reach 19.5, so ending between 10 and 10.1 shows
        // the right limit. Fourteen seconds left likewise shows the left limit near -2, with
        // V_Main_C 4.
        game.Do("wait 4");
        Assert.InRange(Position("mainCha_Walk_0").x, 10f, 10.1f);
        game.Do("up R_BU", "down L_BU", "wait 14");
        Assert.InRange(Position("mainCha_Walk_0").x, -2.1f, -2f);
        Assert.Equal(4, animator.Integers["V_Main_C"]);
        game.Do("up L_BU");
        Assert.Equal(0, Get<animetionC>("gamemaneger").Movement);

        // 5 x positions 3 apart times 4 z positions 3 apart give the 20 floor tiles.
        var floor = Scene.Active().Where(r => r.name == "floor(Clone)").Select(r => r.transform.position).ToList();
        Assert.Equal(20, floor.Count);
        Assert.Equal(new[] { 0f, 3, 6, 9, 12 }, floor.Select(p => p.x).Distinct().OrderBy(x => x));
        Assert.Equal(new[] { 0f, 3, 6, 9 }, floor.Select(p => p.z).Distinct().OrderBy(z => z));

        var glow = Get<Cube_1>("Cube").chnageMaterial;
        float Red() { game.Do("wait 0.2"); return glow.Colors["_EmissionColor"].r; }
        // Waiting 0.5 minus timeChange sets where the four samples fall in the glow cycle. The
        // test then requires the red channel to move one way between the first two samples and the
        // other way between the last two.
        game.Do("wait " + (0.5f - Get<Cube_1>("Cube").timeChange));
        float a = Red(), b = Red(), c = Red(), d = Red();
        Assert.True((a < b && c > d) || (a > b && c < d));
        // An empty Out means the touch raised none of the one-line errors the host writes for
        // unknown objects or handlers.
        Assert.True(game.Do("touch 100 200", "wait 0.1"));
        Assert.Equal("", game.Out.ToString());
    }

    [Fact]
    public void WaveComesInBurstsOnTheStartLineThenFoesWakeWalkAndAttack()
    {
        var game = new Game();
        game.EnterLevel(1);
        // The first burst appears within 2.1 seconds and holds 6 foes on the start line: y 1, z
        // 10, whole x from 1 to 8.
        game.Until(() => Foes().Length > 0, 2.1f);
        game.Do("wait 0.0334");
        Assert.Equal(6, Foes().Length);
        Assert.All(Foes(), f => Assert.True(f.transform.position.x % 1 == 0 && f.transform.position.x >= 1 && f.transform.position.x <= 8));
        Assert.All(Foes(), f => Assert.Equal((1f, 10f), (f.transform.position.y, f.transform.position.z)));
        // Level 1 has 150 foes to spawn, so 6 out leaves 144/150 on the slider.
        Assert.Equal(144f / 150, Get<Slider>("amount").value, 0.001f);
        var foe = Foes()[0].GetComponent<enemies>();
        game.Do("wait 0.5");
        Assert.Equal(2, foe.AIACtion);
        game.Do("wait 0.6");
        Assert.Equal(8, foe.AIACtion);
        // After 2.2 more seconds a second burst of 6 makes 12.
        game.Do("wait 2.2");
        Assert.Equal(12, Foes().Length);

        // A foe counts as attacking only with AIACtion 4, AT_M_T 2 and within 1 unit of the hero.
        bool Attacking(GameObject f) => f.GetComponent<enemies>().AIACtion == 4 && f.GetComponent<enemies>().AT_M_T == 2
            && Vector3.Distance(f.transform.position, Position("mainCha_Walk_0")) < 1;
        game.Until(() => Foes().Any(Attacking), 15);
    }

    [Fact]
    public void AHitCostsAHeartThenTheHeroBlinksUnharmedForTwoSeconds()
    {
        var game = new Game();
        game.EnterLevel(1);
        var status = Get<Player_Statud>("gamemaneger");
        // The hero starts on 6 hearts, so the first hit leaves 5 and the heart sprite, camera
        // shake and death sound follow.
        game.Until(() => status.HP < 6, 20);
        Assert.Equal(5, status.HP);
        Assert.Equal("heart 5", Get<Image>("Heal_BAR").sprite.name);
        Assert.True(status.immortals);
        Assert.True(Get<cameracontrol>("Main Camera").shake);
        Assert.Equal("death", Get<AudioSource>("mainCha_Walk_0").clip.name);
        Assert.True(Get<AudioSource>("mainCha_Walk_0").isPlaying);
        // Five alpha samples 0.2 seconds apart must differ, which shows the blinking.
        var blink = Enumerable.Range(0, 5).Select(_ => { game.Do("wait 0.2"); return Get<SpriteRenderer>("mainCha_Walk_0").color.a; }).ToList();
        Assert.True(blink.Distinct().Count() > 1);

        // A hit raised during immortality is cleared within 0.1 seconds and costs no heart.
        status.attack = true;
        game.Do("wait 0.1");
        Assert.Equal(5, status.HP);
        Assert.False(status.attack);
        // Immortality ends within 1.2 more seconds and the sprite returns to opaque white.
        game.Until(() => !status.immortals, 1.2f);
        Assert.Equal(new Color(1, 1, 1, 1), Get<SpriteRenderer>("mainCha_Walk_0").color);
    }

    [Fact]
    public void NormalAttackHitsTheNearestLivingFoeAndAFoeAtZeroDies()
    {
        var game = new Game();
        game.EnterLevel(2);
        // Attacking before any foe exists spawns no hit effect.
        game.Do("click normal_ATTACK", "wait 0.1");
        Assert.Null(Find("powereffect5(Clone)"));
        game.Until(() => Foes().Length > 0, 2.1f);
        var hero = Position("mainCha_Walk_0");
        var nearest = Foes().OrderBy(f => Vector3.Distance(f.transform.position, hero)).First();
        var z = nearest.transform.position.z;

        // Level 2 foes start at 30 HP, so one hit leaves 20 and pushes the foe 0.2 back on z.
        game.Do("click normal_ATTACK", "wait 0.0334");
        Assert.Equal(20, nearest.GetComponent<enemies>().HP);
        Assert.Equal(z + 0.2f, nearest.transform.position.z, 0.001f);
        Assert.Equal(8, Get<Animator>("mainCha_Walk_0").Integers["V_Main_C"]);
        Assert.Equal(8, Get<animetionC>("gamemaneger").Movement);
        Assert.NotNull(Find("powereffect5(Clone)"));
        game.Do("wait 0.6");
        Assert.Equal(0, Get<animetionC>("gamemaneger").Movement);
        game.Do("wait 1");
        Assert.Null(Find("powereffect5(Clone)"));

        var foe = nearest.GetComponent<enemies>();
        // Setting HP to 10 makes the next hit fatal: AIACtion 6, and no other foe drops below 30.
        foe.HP = 10;
        game.Do("click normal_ATTACK", "wait 0.1");
        Assert.Equal(6, foe.AIACtion);
        Assert.Equal(0, Foes().Count(f => f.GetComponent<enemies>().HP < 30 && f != nearest));
        // A destroyed object compares equal to null.
        game.Do("wait 1");
        Assert.True(nearest == null);
        Assert.NotNull(Find("powereffect2(Clone)"));
        game.Do("wait 3");
        Assert.Null(Find("powereffect2(Clone)"));
    }

    [Fact]
    public void AtZeroHeartsTheGameIsOverAndTheWaveStops()
    {
        var game = new Game();
        game.EnterLevel(1);
        var status = Get<Player_Statud>("gamemaneger");
        // The wave wears the hero down to 0 within 90 seconds; V_Main_C 7 is the death state.
        game.Until(() => status.HP == 0, 90);
        game.Do("wait 0.0334");
        Assert.Equal(7, Get<Animator>("mainCha_Walk_0").Integers["V_Main_C"]);
        game.Do("wait 1.1");
        Assert.False(Get<enemies_clone>("gamemaneger").enabled);
        // "pause 0" sits at five times the 1920x1080 screen, off screen.
        Overlay("GAMEOVER_IMAGE", 972, 324);
        Assert.Equal(new Vector3(9600, 5400, 0), Position("pause 0"));
        game.Until(() => Get<Animator>("mainCha_Walk_0").Integers["V_Main_C"] == 99, 1);
    }

    [Fact]
    public void OnceTheWholeWaveIsOutAndDownTheGameIsWon()
    {
        var game = new Game();
        game.EnterLevel(1);
        // Capping the wave at 6 means one burst is the whole wave, so skill one's clear wins the
        // game.
        Get<enemies_clone>("gamemaneger").amount_OF_Enemy = 6;
        game.Until(() => Foes().Length == 6, 2.1f);
        game.Do("wait 0.5", "click POW1_bu", "wait 1.2");
        Assert.Empty(Foes());
        game.Do("wait 1.1");
        Overlay("WinGAME", 864, 216);
    }

    /// <summary>The end overlay at 1920x1080: its image, then RESTAR, BacktoTheMAp, and option and quit side by side on the lowest row.</summary>
    static void Overlay(string image, float imageY, float lowRow)
    {
        // The row offsets of 432 and 216 are 0.4 and 0.2 of 1080, and option and quit sit at 0.3
        // and 0.7 of 1920. For example, game over's lowRow 324 puts RESTAR at 756 and BacktoTheMAp
        // at 540.
        Assert.Equal(new Vector2(1920, 1080), Size("BG_Loading"));
        Assert.Equal(new Vector3(960, imageY, 0), Position(image));
        Assert.Equal(new Vector3(960, lowRow + 432, 0), Position("RESTAR"));
        Assert.Equal(new Vector3(960, lowRow + 216, 0), Position("BacktoTheMAp"));
        Assert.Equal(new Vector3(576, lowRow, 0), Position("option"));
        Assert.Equal(new Vector3(1344, lowRow, 0), Position("quit"));
    }
}
