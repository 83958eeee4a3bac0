/*
 * Builds each scene in code; buildOrder pairs a name with its builder, which Host runs when that
 * scene loads. Each builder creates GameObjects, adds the game's scripts and sets their public
 * fields. Wire hands an object to the script field bearing its name, Button hooks a tap to a
 * public method found by name, and Held gives Commands the down and up handlers for hold and
 * release. The names, tags, active states and box sizes set here decide what the scripts find and
 * which contacts Host reports.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Object = UnityEngine.Object;

/// <summary>
/// The game's scenes, built in code with the objects, names, tags, initial states and field values
/// that the scripts look up or read. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each entry's index is its build index, which Application.LoadLevel(int) and loadedLevel use.
    /// The name is what LoadLevel(string), LoadScene and Program's first argument look up, so
    /// reordering or renaming changes which scene loads.
    /// </summary>
    public static readonly (string name, Action build)[] buildOrder =
    {
        ("Loading", Loading),
        ("PlayLoading", PlayLoading),
        ("menue", Menu),
        ("Stage_1", () => Stage(1)),
        ("Stage_2", () => Stage(2)),
    };

    static void Loading()
    {
        GameObject bar = Make("loadingBar");
        var loading = bar.AddComponent<LoadingBar>();
        loading.loadingBar = bar.AddComponent<Slider>();
        loading.loadingTime = 2;
    }

    static void PlayLoading()
    {
        GameObject bar = Make("loadingBar");
        var loading = bar.AddComponent<PlayLoadingBar>();
        loading.loadingBar = bar.AddComponent<Slider>();
        loading.percent = Text("percent", null);
        loading.loadingTime = 2;
        loading.stageno = 1;
    }

    static void Menu()
    {
        GameObject manager = Make("GameManager");
        manager.AddComponent<AudioSource>();
        var menu = manager.AddComponent<ManMenueManager>();
        menu.game_sound = Clip("menu music");
        menu.button_sound = Clip("button");
        menu.loadingTime = 4;

        GameObject canvas = Make("Canvas");
        // Wire returns what it was given, so one expression creates a panel, hands it to the
        // menu's field of the same name, and then serves as the parent for the next objects or
        // buttons.
        GameObject main = Wire(menu, Make("man_panal", canvas));
        Buttons(Wire(menu, Make("panal_menur_btn", main)), menu, "play", "Setting", "more");
        // Objects made with false start hidden, and Commands ignores them and every button beneath
        // them until a script activates them.
        Buttons(Wire(menu, Make("btn_quit", main, false)), menu, "quit", "no_quit");
        Wire(menu, Make("exitGame", canvas));
        Buttons(Wire(menu, Make("Stages", canvas, false)), menu, "play_Day", "play_Water", "back_stages");
        Levels(menu, canvas, "stage_panal", "panalStages", "level_", "load_", "back_stage");
        Levels(menu, canvas, "waterPanal", "WaterStages", "Night_level_", "Nightload_", "back_water");
        Buttons(Wire(menu, Make("play_panal", canvas, false)), menu, "back");
        Wire(menu, Make("scene", canvas, false));
        Wire(menu, Make("bg", canvas));

        GameObject shopPanel = Wire(menu, Make("bacck_truck", canvas, false));
        var shop = shopPanel.AddComponent<truck_selection>();
        shop.trucks = new GameObject[6];
        shop.truckinfo = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            shop.trucks[i] = Make("truck" + (i + 1), shopPanel, i == 0);
            shop.trucks[i].AddComponent<RotateCar>();
            shop.truckinfo[i] = Make("truckinfo" + (i + 1), shopPanel, i == 0);
            // Truck 6 is the one a new player owns: every price needs more than the first 100 coins.
            Wire(shop, Button("bye" + (i + 1), shopPanel, shop, "btnBuy" + (i + 1), i < 5));
            // With i from 0 to 5, bye1 to bye5 start shown and bye6 hidden, and selectbtn6 is the
            // only select button shown.
            Wire(shop, Button("selectbtn" + (i + 1), shopPanel, shop, "select" + (i + 1), i == 5));
        }
        Wire(shop, Button("btnNext", shopPanel, shop, "nextTruck"));
        Wire(shop, Button("btnPre", shopPanel, shop, "preTruck"));
        // This ScoreText goes to the shop's field; the one made under the canvas further down has
        // the same name but goes to the menu's field.
        Wire(shop, Text("ScoreText", shopPanel));
        Wire(shop, Text("priz", shopPanel));
        // Not wired: its tap calls a public menu method named newTRuck_back if the menu type has
        // one, and otherwise does nothing.
        Button("newTRuck_back", shopPanel, menu);

        GameObject setting = Wire(menu, Make("setting", canvas, false));
        Wire(menu, Button("btn_musicON", setting, menu, "music_ON"));
        // Each on/off pair starts with its on button shown and its off button hidden. Both button
        // names differ from the methods they call, so the method name is passed.
        Wire(menu, Button("btn_musicOFF", setting, menu, "music_Off", false));
        Wire(menu, Button("btn_soundON", setting, menu, "game_soundOF"));
        Wire(menu, Button("btn_soundOFF", setting, menu, "game_soundOn", false));
        Buttons(setting, menu, "privacyPolicy", "back_stages_01");
        Buttons(Wire(menu, Make("privacypanal", canvas, false)), menu, "privacyYes", "privacyNo");
        GameObject loading = Wire(menu, Make("txt_loading", canvas, false));
        Wire(menu, Slider("loadingBar", loading));
        Wire(menu, Text("percent", loading));
        Wire(menu, Text("ScoreText", canvas));
    }

    // A level list: ten level buttons, each but the first under its lock overlay, and a back button.
    static void Levels(ManMenueManager menu, GameObject canvas, string panel, string content, string level, string overlay, string back)
    {
        GameObject list = Wire(menu, Make(panel, canvas, false));
        GameObject levels = Wire(menu, Make(content, list));
        for (int i = 1; i <= 10; i++)
        {
            // Each level button calls the menu method of its own name, such as level_3. From level
            // 2 on, an overlay such as load_3 is made as its child with a null target, so the
            // overlay adds no listener of its own. Wire also hands the overlay to the menu's field
            // of that name.
            GameObject button = Button(level + i, levels, menu);
            if (i > 1)
            {
                Wire(menu, Button(overlay + i, button, null));
            }
        }
        Button(back, list, menu);
    }

    static void Stage(int stage)
    {
        GameObject manager = Make("Game manager");
        manager.AddComponent<AudioSource>();
        var game = manager.AddComponent<Gamemanager>();
        game.stage = stage;
        game.loadingTime = 2;
        game.BG_music = Clip("music");
        game.button_sound = Clip("button");
        game.crashSound = Clip("crash");
        game.breaksound = Clip("brake");
        game.ringSound = Clip("ring");

        // Prefabs: kept under an inactive root, so only their copies run.
        GameObject prefabs = Make("prefabs", null, false);
        Transform fire = Make("fire", prefabs).transform;
        GameObject explosion = Make("explosion", prefabs);
        GameObject wreck = Make("wreck", prefabs);
        wreck.AddComponent<demagecar>();
        var traffic = Box(Make("trafic car", prefabs, true, "trafic"), 1.8f, 2, 4).AddComponent<traficAI>();
        traffic.target = Make("fire point", traffic.gameObject, true, null, 0, 1).transform;
        traffic.fireefect = fire;
        traffic.explosion = explosion.transform;
        traffic.effectedCar = wreck.transform;
        var enemy = Box(Make("enemy car", prefabs), 2, 2, 4).AddComponent<EnemyCar>();
        enemy.fireefect = fire;
        enemy.explosion = explosion;
        enemy.effectedCar = wreck.transform;
        enemy.traficSpeed = 60;
        GameObject coin = Box(Make("coin", prefabs, true, "coins"), 1, 1, 1, true);
        coin.AddComponent<coinRoutaion>();
        coin.AddComponent<AudioSource>().clip = Clip("coin");
        coin.AddComponent<Renderer>();
        GameObject pickup = Box(Make("rocket", prefabs), 1, 1, 1, true);
        pickup.AddComponent<rocket>();
        GameObject shot = Box(Make("bullet", prefabs, true, "bullet"), 1, 1, 1);
        shot.AddComponent<bullet>().spark = Make("spark", shot, false);
        GameObject rocketShot = Box(Make("rocket shot", prefabs, true, "rocket"), 0.5f, 0.5f, 1);
        rocketShot.AddComponent<bullet>().spark = Make("spark", rocketShot, false);
        Transform finishLine = Make("finish line", prefabs).transform;
        // A road piece is 200 long: its far end is what the trigger behind the truck removes, and
        // the truck touching its start lays the next piece at target_road.
        GameObject road = Box(Make("road", prefabs, true, "road"), 14, 1, 1, true, 200);
        // The start trigger is 2 high and sits at the piece's own origin. Its tag follows the
        // stage, NewRoad on stage 1 and NewRoadNight otherwise, matching which of road and
        // road_night gets the piece further down.
        Box(Make("new road", road, true, stage == 1 ? "NewRoad" : "NewRoadNight"), 14, 2, 1, true);

        // The player's 2 by 2 by 4 box is raised 1 and is solid. So it gets OnCollisionEnter from
        // the solid traffic cars, enemy cars and walls, and OnTriggerEnter from coins, rockets and
        // road triggers.
        GameObject player = Box(Make("player", null, true, "Player"), 2, 2, 4, false, 0, 1);
        player.AddComponent<AudioSource>();
        var controls = player.AddComponent<playerControler>();
        controls.speed = 0;
        controls.Maxspeed = 120;
        controls.Minspeed = 10;
        controls.Turnspeed = 10;
        controls.MaxDistance = 3000;
        controls.clapingSound = Clip("applause");
        controls.finishLine = finishLine;
        controls.trafic = new[] { traffic.transform };
        controls.coin = new[] { coin.transform, pickup.transform };
        controls.EnemyCar = new[] { enemy.transform };
        GameObject body = controls.playerBody = Make("playerBody", player);
        body.AddComponent<playersmootroutation>();
        game.truckBody = new GameObject[6];
        // game.Steering and controls.steering are one array, so filling it in the loop below
        // serves both.
        game.Steering = controls.steering = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            game.truckBody[i] = Make("truck body " + (i + 1), body, false);
            Make("front wheels", game.truckBody[i]).AddComponent<WheelRotation>();
            Make("back wheels", game.truckBody[i]).AddComponent<WheelRotation1>();
            game.Steering[i] = Make("steering wheel " + (i + 1), body, false, null, 0, 2, 1);
        }
        GameObject head = Make("camreaHead", player, true, null, 0, 3, -2);
        head.AddComponent<routation>();
        controls.mancamer = head.transform;
        GameObject eye = Make("camreaEye", player, false, null, 0, 2, 1);
        // Traffic lanes leave the truck's own lane at x 0 clear; coins come 2 to the right of a lane.
        float[] lanes = { -5.5f, -2.5f, 2.5f, 5.5f };
        // Four objects, all named target, sit 150 ahead of the player at x -5.5, -2.5, 2.5 and 5.5
        // and move with the truck.
        controls.target = Array.ConvertAll(lanes, x => Make("target", player, true, null, x, 0, 150).transform);
        var roads = player.AddComponent<road_new>();
        // At 400 ahead lies the far end of the piece laid at z 200, so the first new piece
        // continues the road after the two laid at z 0 and 200.
        roads.target_road = Make("target_road", player, true, null, 0, 0, 400).transform;
        roads.road = stage == 1 ? new[] { road.transform } : new Transform[0];
        roads.road_night = stage == 2 ? new[] { road.transform } : new Transform[0];
        roads.road_beach = roads.road_desert = new Transform[0];
        var gun = player.AddComponent<blutfire>();
        gun.bullet = shot.transform;
        gun.rocketShot = rocketShot.transform;
        gun.muzzle = Make("muzzle", player, true, null, 0, 1, 3).transform;
        // This trigger sits 30 behind the truck. It meets the far-end box of a piece laid at z 0,
        // which is centred 200 ahead, when the truck reaches about z 230.
        Box(Make("destoryroad", player, true, null, 0, 0, -30), 16, 4, 1, true).AddComponent<destoryroad>();

        GameObject view = Make("Main Camera", null, true, null, 0, 6, -12);
        view.AddComponent<fallowPlayer>().player = player;

        GameObject canvas = Make("Canvas");
        canvas.AddComponent<HideAllAdsEclBanner>();
        var touch = canvas.AddComponent<InGameOnclickCanves>();
        touch.playerBody = body;
        touch.camreaHead = head;
        touch.camreaEye = eye;
        GameObject play = Wire(game, Make("gamPlay_panal", canvas));
        Button("pause", play, game);
        // touch.btnacclratorDn and the others become delegates bound to this touch script, so
        // holding the button runs that script's handler. The accelerate and brake pad buttons
        // share the same pairs.
        Wire(touch, Held("acclarationbtn", play, touch.btnacclratorDn, touch.btnacclratorUp));
        Wire(touch, Held("breakbtn", play, touch.btnBreakDn, touch.btnBreakUP));
        // The touch pad starts hidden, so left, right, accelerate and brake can't be held until it
        // is shown.
        GameObject pad = Wire(touch, Make("touchpanal", play, false));
        Held("left", pad, touch.btnleftDn, touch.btnleftUp);
        Held("right", pad, touch.btnRightDn, touch.btnRightUp);
        Held("accelerate", pad, touch.btnacclratorDn, touch.btnacclratorUp);
        Held("brake", pad, touch.btnBreakDn, touch.btnBreakUP);
        Wire(touch, Button("btnEye", play, touch, "changeCameraHead", false));
        Wire(touch, Button("btnHead", play, touch, "changeCamera"));
        Wire(game, Button("soundon", play, game, "btnRing"));
        Wire(game, Button("soundOFF", play, game, "btnRingOFF", false));
        Wire(game, Text("ScoreText", play)).text = "0";
        Wire(game, Text("speedText", play));
        Buttons(Wire(touch, Make("selectControlpanal", canvas)), touch, "tild", "touch");
        // Several panels hold buttons named Restart and menue. All of these panels start hidden,
        // so a tap reaches the first active one by that name.
        Buttons(Wire(game, Make("panal_pause", canvas, false)), game, "Resume", "Restart", "menue");
        Buttons(Wire(game, Make("Panal_levelfaild", canvas, false)), game, "Restart", "menue");
        Buttons(Wire(game, Make("tomanycivilindestory", canvas, false)), game, "Restart", "menue");
        Buttons(Wire(game, Make("panal_compleate", canvas, false)), game, "next_btn", "menue");
        GameObject loading = Wire(game, Make("loading_img", canvas, false));
        Wire(game, Slider("loadingBar", loading));
        Wire(game, Text("percent", loading));
        Wire(game, Make("broken_glass", canvas, false));
        touch.playerCanvesBody = new GameObject("playerCanvesBody", typeof(RectTransform));
        touch.playerCanvesBody.transform.parent = canvas.transform;

        for (int i = 1; i <= 10; i++)
        {
            // Ten hidden level roots, level_1 to level_10, each hold a copy of the enemy car 200
            // ahead. Under a hidden root the copy runs no scripts until its root is made active.
            GameObject level = Wire(game, Make("level_" + i, null, false));
            Object.Instantiate(enemy, new Vector3(0, 0, 200), Quaternion.identity).transform.parent = level.transform;
        }
        Box(Make("left wall", null, true, "side_block", -9), 1, 4, 200000);
        Box(Make("right wall", null, true, "side1", 9), 1, 4, 200000);
        Object.Instantiate(road, new Vector3(0, 0, 0), Quaternion.identity);
        Object.Instantiate(road, new Vector3(0, 0, 200), Quaternion.identity);

        // Scenery: a spinning sign, a driver that falls on btnclick, a car whose brake light follows it.
        Make("sign", null, true, null, 10, 5, 100).AddComponent<extra>();
        GameObject driver = Make("driver", null, true, null, -11, 0, 60);
        Make("pose", driver).AddComponent<Animator>();
        Make("arm", driver).AddComponent<Rigidbody>();
        Make("leg", driver).AddComponent<Rigidbody>();
        Button("btnclick", canvas, driver.AddComponent<ragdollscript>());
        GameObject car = Make("parked car", null, true, null, 11, 0, 80);
        GameObject light = Make("brake light", car);
        light.AddComponent<Renderer>();
        light.AddComponent<BrakeLight>().car = car.AddComponent<CarController>();
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0, float y = 0, float z = 0)
    {
        var made = new GameObject(name);
        // The parent is set before the local position, so x, y and z are relative to it; with no
        // parent they are world coordinates.
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        made.SetActive(active);
        if (tag != null)
        {
            made.tag = tag;
        }
        return made;
    }

    // A box collider of that size, centred at the given height and distance ahead.
    static GameObject Box(GameObject made, float width, float height, float length, bool trigger = false, float ahead = 0, float up = 0)
    {
        // For example, Box(road, 14, 1, 1, true, 200) spans x from -7 to 7 and z from 199.5 to
        // 200.5 relative to the object.
        var box = made.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, length);
        box.center = new Vector3(0, up, ahead);
        box.isTrigger = trigger;
        return made;
    }

    // A button whose tap calls the target's public method of that name (by default the button's).
    static GameObject Button(string name, GameObject parent, object target, string method = null, bool active = true)
    {
        GameObject made = Make(name, parent, active);
        var button = made.AddComponent<Button>();
        // Type.GetMethod(string) sees only public methods. When none has the name, or the target
        // is null, no listener is added. Invoke passes no arguments, so the method must take none.
        MethodInfo call = target?.GetType().GetMethod(method ?? name);
        if (call != null)
        {
            button.onClick.AddListener(() => call.Invoke(target, null));
        }
        return made;
    }

    static void Buttons(GameObject parent, object target, params string[] names)
    {
        foreach (string name in names)
        {
            Button(name, parent, target);
        }
    }

    // A button held down and lifted (the engine's pointer-down and pointer-up).
    static GameObject Held(string name, GameObject parent, UnityEngine.Events.UnityAction down, UnityEngine.Events.UnityAction up)
    {
        // Its Button has no listener; hold and release reach the handlers through the Press
        // component, which Commands looks for instead.
        GameObject made = Button(name, parent, null);
        var press = made.AddComponent<Press>();
        press.down = down;
        press.up = up;
        return made;
    }

    static Text Text(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    static Slider Slider(string name, GameObject parent) => Make(name, parent).AddComponent<Slider>();

    static AudioClip Clip(string name) => new AudioClip { name = name };

    // Hands the object to the owner's public field of the same name, as the scene's inspector does.
    static T Wire<T>(object owner, T made) where T : Component
    {
        Wire(owner, made.gameObject);
        return made;
    }

    static GameObject Wire(object owner, GameObject made)
    {
        // Only a public field named exactly like the object is filled, for example Stages on the
        // menu; names with no field are left alone.
        FieldInfo field = owner.GetType().GetField(made.name);
        if (field != null)
        {
            // A GameObject field gets the object itself; any other field gets its Text, or its
            // Slider when it has no Text.
            field.SetValue(owner, field.FieldType == typeof(GameObject) ? made : (object)made.GetComponent<Text>() ?? made.GetComponent<Slider>());
        }
        return made;
    }
}
