/*
 * Builds each scene's objects in code and records which actions a player's input runs on them. The
 * constructor hands three builder methods to SceneManager.Register under "openscene", "MAP" and
 * "MainScene". Each builder creates objects with Obj and its UI, Img and Slide variants, attaches
 * scripts, fills their fields with the objects and assets they use, and wires events through On.
 * Host reads these back through Handlers, and actions for one event keep the order given to On.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes of shared/scenes.md in code, as the engine would load them from its
/// scene files, and holds the handlers that a player's input runs on each object.
/// </summary>
public class Scenes
{
    /// <summary>
    /// Actions are kept by object, then by event name ("click", "down", "up", "enter" or "exit").
    /// The key is the object reference itself, since Object overrides == but not Equals or
    /// GetHashCode.
    /// </summary>
    readonly Dictionary<GameObject, Dictionary<string, List<Action>>> handlers = new Dictionary<GameObject, Dictionary<string, List<Action>>>();

    public Scenes()
    {
        UnityEngine.SceneManagement.SceneManager.Register("openscene", OpenScene);
        UnityEngine.SceneManagement.SceneManager.Register("MAP", Map);
        UnityEngine.SceneManagement.SceneManager.Register("MainScene", MainScene);
    }

    /// <summary>The handlers wired to an event of an object, empty where none are.</summary>
    public List<Action> Handlers(GameObject go, string ev)
        => handlers.TryGetValue(go, out var events) && events.TryGetValue(ev, out var list) ? list : new List<Action>();

    /// <summary>
    /// Appends rather than replaces: a second On for the same object and event adds after the
    /// first. Missing inner tables are created on demand.
    /// </summary>
    void On(GameObject go, string ev, params Action[] actions)
    {
        if (!handlers.TryGetValue(go, out var events)) handlers[go] = events = new Dictionary<string, List<Action>>();
        if (!events.TryGetValue(ev, out var list)) events[ev] = list = new List<Action>();
        list.AddRange(actions);
    }

    /// <summary>
    /// A root object joins the scene through Scene.Add, and a child hangs under its parent's
    /// transform. ui gives the object a RectTransform.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool ui = false)
    {
        var go = new GameObject(name, ui);
        if (parent == null) Scene.Add(go);
        else parent.transform.Add(go);
        return go;
    }

    static GameObject UI(string name, GameObject parent = null) => Obj(name, parent, true);

    static GameObject Img(string name, GameObject parent = null)
    {
        var go = UI(name, parent);
        go.AddComponent<Image>();
        return go;
    }

    static GameObject Slide(string name, GameObject parent, float value)
    {
        var go = UI(name, parent);
        go.AddComponent<Slider>().value = value;
        return go;
    }

    static T Named<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    static GameObject Child(GameObject go, int index) => go.transform.GetChild(index).gameObject;

    void OpenScene()
    {
        // The root is tagged "loading", so "tag loading" lists it. The loading script, an audio
        // source and the blog script all sit on it.
        var loadingscene = UI("Loadingscene");
        loadingscene.tag = "loading";
        var loading = loadingscene.AddComponent<LOADING>();
        loadingscene.AddComponent<AudioSource>();
        var blog = loadingscene.AddComponent<blogloading>();
        var bg = Img("BG", loadingscene);
        var text = UI("LoadingText", loadingscene).AddComponent<Text>();
        var slider = Slide("Slider", loadingscene, 0).GetComponent<Slider>();
        var volume = Slide("Slider (1)", loadingscene, 1);
        var box = UI("box", loadingscene);
        // The only size set in this scene: a 400 by 400 tile inside box, which the blog script
        // receives as its BG.
        Img("tile", box).GetComponent<RectTransform>().sizeDelta = new Vector2(400, 400);
        loading.loadingText = text;
        loading.BG = bg;
        loading.Slider1 = slider;
        loading.slidepause = volume;
        loading.openscene = Named<AudioClip>("openscene");
        loading.mapscene = Named<AudioClip>("mapscene");
        loading.MainScene = Named<AudioClip>("MainScene");
        blog.BG = box;
        On(bg, "click", loading.Goingtothegame);

        var start = Img("start");
        var option = Img("OPTION");
        var quit = Img("QUIT");
        var cradit = Img("Cradit_");
        foreach (var button in new[] { start, option, quit, cradit }) Img(button.name + " icon", button);
        var startButton = start.AddComponent<START_button>();
        var optionButton = option.AddComponent<OPTION_button>();
        var quitButton = quit.AddComponent<QUIT_button>();
        var craditButton = cradit.AddComponent<CRADIT_button>();
        // The button's afterClick runs before the loading script's action. The credits button
        // below has no loading action.
        On(start, "click", startButton.afterClick, loading.MAP);
        On(start, "enter", startButton.pointenter);
        On(start, "exit", startButton.pointexit);
        On(option, "click", optionButton.afterClick, loading.option);
        On(option, "enter", optionButton.pointenter);
        On(option, "exit", optionButton.pointexit);
        On(quit, "click", quitButton.afterClick, loading.Quitgame);
        On(quit, "enter", quitButton.pointenter);
        On(quit, "exit", quitButton.pointexit);
        On(cradit, "click", craditButton.afterClick);
        On(cradit, "enter", craditButton.pointenter);
        On(cradit, "exit", craditButton.pointexit);

        // The credits panel is a UI root with no Image. Clicking its backdrop runs afterBGClick,
        // and its other children are empty UI objects.
        var credits = UI("Cradit");
        craditButton.Cradit = credits;
        On(Img("backdrop", credits), "click", craditButton.afterBGClick);
        UI("Q", credits);
        UI("Lena Park", credits);
        UI("Tom Varga", credits);

        Img("LOGO").AddComponent<LOGO>().SmorthPointColour = 0.02f;
    }

    void Map()
    {
        // One object carries both the map script and subtext, and both get the same caption text
        // and SUB bar below.
        var manager = Obj("GamemanagerMAP");
        var map = manager.AddComponent<GamemanagerMAP>();
        var sub = manager.AddComponent<subtext>();
        map.Map = Img("Map");
        var buttons = new GameObject[5];
        for (int i = 0; i < 5; i++) buttons[i] = Img("BT" + (i + 1));
        (map.BT1, map.BT2, map.BT3, map.BT4, map.BT5) = (buttons[0], buttons[1], buttons[2], buttons[3], buttons[4]);
        // Each level button runs the map script's LV method first, then subtext's method of the
        // same number.
        On(buttons[0], "click", map.LV1, sub.LV1);
        On(buttons[1], "click", map.LV2, sub.LV2);
        On(buttons[2], "click", map.LV3, sub.LV3);
        On(buttons[3], "click", map.LV4, sub.LV4);
        On(buttons[4], "click", map.LV5, sub.LV5);
        var bar = Img("SUB");
        var caption = UI("caption", bar).AddComponent<Text>();
        On(Img("confirm", bar), "click", map._confirm);
        map.SUB = bar;
        map.textSub = caption;
        sub.testtext = caption;
        sub.subtital = bar;
    }

    void MainScene()
    {
        // The manager object carries the status, clone, animation and attack scripts. The clone
        // script is created disabled, so show prints it as "(disabled)".
        var manager = Obj("gamemaneger");
        var status = manager.AddComponent<Player_Statud>();
        var clone = manager.AddComponent<enemies_clone>();
        clone.enabled = false;
        var animation = manager.AddComponent<animetionC>();
        var attack = manager.AddComponent<attackenemies>();

        var hero = Obj("mainCha_Walk_0");
        hero.AddComponent<SpriteRenderer>();
        hero.AddComponent<AudioSource>();
        hero.AddComponent<Animator>();
        var heroScript = hero.AddComponent<player>();
        Obj("setup").AddComponent<playerSETUP>().player = hero;
        // The camera script targets the hero, with X, Y and Z set to 0, 3 and -6.
        var camera = Obj("Main Camera").AddComponent<cameracontrol>();
        (camera.playertarget, camera.X, camera.Y, camera.Z) = (hero, 0, 3, -6);
        animation.Player = hero;
        animation.speed = 0.1f;
        attack.player = hero;

        // Object and script numbers differ: powereffect2 gets effect1destroy and powereffect3 gets
        // effect2destroy, while 4 and 5 match.
        var effect5 = Obj("powereffect5");
        effect5.AddComponent<effect5destroy>();
        var effect2 = Obj("powereffect2");
        effect2.AddComponent<effect1destroy>();
        var effect3 = Obj("powereffect3");
        effect3.AddComponent<effect2destroy>();
        var effect4 = Obj("powereffect4");
        effect4.AddComponent<effect4destroy>();
        var effect6 = Obj("powereffect6");
        var immortal = effect6.AddComponent<effect6destroy>();
        // The hero's effect5 field gets the powereffect6 object, whose effect6destroy script later
        // receives immortalsBar.
        heroScript.effect5 = effect6;

        var skillset = Obj("Skillset");
        var skill = skillset.AddComponent<Skill>();
        (skill.delaylimited1, skill.delaylimited2, skill.delaylimited3, skill.delaylimited4) = (10, 10, 15, 20);

        // The monster targets the hero's transform and gets the manager object as both player and
        // Gamemaneger_1. Its Powereffect1 to 4 are the powereffect5, 2, 3 and 4 objects.
        var monster = Obj("monster_W2_0");
        var foe = monster.AddComponent<enemies>();
        monster.AddComponent<Animator>();
        monster.AddComponent<SpriteRenderer>();
        (foe.target, foe.player, foe.Gamemaneger_1, foe.skillset) = (hero.transform, manager, manager, skillset);
        (foe.Powereffect1, foe.Powereffect2, foe.Powereffect3, foe.Powereffect4) = (effect5, effect2, effect3, effect4);
        (foe.A_M_T, foe.AT_M_T, foe.D_M_T, foe.W_M_T, foe.moveSpeed) = (1, 1, 1, 3, 1);

        var helper = Obj("supporters_Wake_0");
        var helperScript = helper.AddComponent<supporter_1>();
        helper.AddComponent<Animator>();
        (helperScript.speed, helperScript.wake_up_limit) = (2, 1);

        foreach (var sound in new[] { "power_0", "power_1", "power_2", "power_3", "normal_attack", "PAUSE" })
            Obj(sound).AddComponent<AudioSource>();
        // The floor object is a separate root, not a child of floormaker. Xlange is 3 and Zlange
        // is 4.
        var floor = Obj("floormaker").AddComponent<mapfloor>();
        (floor.floor, floor.Xlange, floor.Zlange) = (Obj("floor"), 3, 4);
        foreach (var building in new[] { "building5new", "building2towers", "japanese B", "simple building_b", "simple buildings (1)", "simple buildings (2)" })
            Obj(building);
        // Cube_1's chnageMaterial is a Material named "Cube glow", whose colours show lists once
        // any are set.
        Obj("Cube").AddComponent<Cube_1>().chnageMaterial = Named<Material>("Cube glow");
        Obj("controller").AddComponent<Gamecontroler>();

        // Canvas_0 carries managingUI, created disabled. Its buttons are Image children assigned
        // to its fields.
        var canvas = UI("Canvas_0");
        var ui = canvas.AddComponent<managingUI>();
        ui.enabled = false;
        ui.L_BU = Img("L_BU", canvas);
        ui.R_BU = Img("R_BU", canvas);
        ui.Heal_BAR = Img("Heal_BAR", canvas);
        // Holding L_BU or R_BU sets the left or right animation, and releasing either runs
        // anime_ChangeF.
        On(ui.L_BU, "down", animation.anime_ChangeL);
        On(ui.L_BU, "up", animation.anime_ChangeF);
        On(ui.R_BU, "down", animation.anime_ChangeR);
        On(ui.R_BU, "up", animation.anime_ChangeF);
        ui.normal_ATTACK = Img("normal_ATTACK", canvas);
        Img("normal_ATTACK 0", ui.normal_ATTACK);
        Img("normal_ATTACK 1", ui.normal_ATTACK);
        On(ui.normal_ATTACK, "click", attack.attacking_enemy, animation.anime_ChangeATTACK);
        var powers = new GameObject[4];
        var skills = new Action[] { skill.power1, skill.power2, skill.power3, skill.power4 };
        for (int i = 0; i < 4; i++)
        {
            // Makes POW1_bu to POW4_bu, each with child images named like "POW1_bu 0" to "POW1_bu
            // 2". A click on each runs the power at the same index in skills.
            powers[i] = Img("POW" + (i + 1) + "_bu", canvas);
            for (int c = 0; c < 3; c++) Img(powers[i].name + " " + c, powers[i]);
            On(powers[i], "click", skills[i]);
        }
        (ui.POW1_bu, ui.POW2_bu, ui.POW3_bu, ui.POW4_bu) = (powers[0], powers[1], powers[2], powers[3]);
        // Must follow the loop: each entry is the Image of a button's third child, e.g. "POW3_bu
        // 2" for index 2.
        skill.POWERIMA = Array.ConvertAll(powers, p => Child(p, 2).GetComponent<Image>());
        ui.pause = Img("pause", canvas);
        Img("pause 0", ui.pause);
        ui.play = Img("play", canvas);
        ui.RESTAR = Img("RESTAR", canvas);
        ui.BacktoTheMAp = Img("BacktoTheMAp", canvas);
        ui.option = Img("option", canvas);
        ui.quit = Img("quit", canvas);
        ui.gameover = Img("BG_Loading", canvas);
        ui.GAmeOver_IM = Img("GAMEOVER_IMAGE", canvas);
        ui.WinGAME = Img("WinGAME", canvas);
        // All three sliders start full at 1. amount is shared with the clone script, and option_G
        // is held by no field.
        ui.amount = Slide("amount", canvas, 1);
        Slide("option_G", canvas, 1);
        immortal.immortalsBar = Slide("immortalsBar", canvas, 1);

        // PAUSEGAME is a separate root whose menu script holds its own pausebutton and playbutton,
        // not the canvas's pause and play. Both canvas buttons run PauseGame.
        var pauseGame = UI("PAUSEGAME");
        var menu = pauseGame.AddComponent<menu>();
        (menu.pause, menu.play, menu.HP) = (Img("pausebutton", pauseGame), Img("playbutton", pauseGame), ui.Heal_BAR);
        On(ui.pause, "click", menu.PauseGame);
        On(ui.play, "click", menu.PauseGame);
        On(ui.RESTAR, "click", menu.restart);
        On(ui.BacktoTheMAp, "click", menu.BacktoMap);
        // option runs managingUI's Option, while the other canvas buttons go to the menu script.
        On(ui.option, "click", ui.Option);
        On(ui.quit, "click", menu.Quitgame);

        status.HP = 6;
        (status.UIStatus, status.camera_1, status.UIgameover) = (ui.Heal_BAR, camera.gameObject, canvas);
        // Writes heart 0 to heart 6 into IMAgetochange, which is not created here and needs at
        // least seven slots.
        for (int i = 0; i < 7; i++) status.IMAgetochange[i] = Named<Sprite>("heart " + i);
        status.deathSound = Named<AudioClip>("death");
        (clone.enemies_1, clone.UIgameover, clone.amount_slide) = (monster, canvas, ui.amount);
        clone.strating_point = new Vector3(0, 1, 10);
    }
}
