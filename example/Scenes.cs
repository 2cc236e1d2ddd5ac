// The game's three scenes, built in code as the Unity scenes would hold them: 0 the main menu,
// 1 the cottage, 2 the death scene. Prefabs are objects marked as assets.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Valve.VR.InteractionSystem;

/// <summary>
/// Scene builders: each starts with Common, then creates its objects with the chaining helpers
/// below and wires components together by assigning their public fields.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // AddScene assigns by build index, so the repeat call from each Program.Start replaces
        // these three builders instead of adding more.
        SceneManager.AddScene(0, MainMenu);
        SceneManager.AddScene(1, Cottage);
        SceneManager.AddScene(2, Death);
    }

    // ---- helpers ----

    static GameObject Obj(string name, float x, float y, float z, GameObject parent = null)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Offsets are added to the parent's position, so a child of Kiuas at (12, 1, 12) with y = 0.5
    /// is placed at (12, 1.5, 12).
    /// </summary>
    static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
    {
        var p = parent.transform.position;
        return Obj(name, p.x + x, p.y + y, p.z + z, parent);
    }

    /// <summary>
    /// These extension helpers return the object so calls chain; Box adds a BoxCollider with all
    /// three sides equal to size, solid unless trigger is set.
    /// </summary>
    static GameObject Box(this GameObject g, float size = 1, bool trigger = false)
    {
        var b = g.AddComponent<BoxCollider>();
        b.size = new Vector3(size, size, size);
        b.isTrigger = trigger;
        return g;
    }

    static GameObject Body(this GameObject g, bool kinematic = false)
    {
        g.AddComponent<Rigidbody>().isKinematic = kinematic;
        return g;
    }

    static GameObject Tag(this GameObject g, string tag) { g.tag = tag; return g; }
    static GameObject Mesh(this GameObject g) { g.AddComponent<MeshRenderer>(); return g; }
    /// <summary>
    /// Each sound gets its own child object, named after the sound and placed at the owner's
    /// position, and the PlaySound on it is returned.
    /// </summary>
    static PlaySound Sound(GameObject owner, string name) => Child(owner, name).AddComponent<PlaySound>();

    static GameObject Particles(this GameObject g, bool playOnAwake = true)
    {
        g.AddComponent<ParticleSystem>().playOnAwake = playOnAwake;
        return g;
    }

    static GameObject Prefab(string name) => Host.MakeAsset(new GameObject(name));

    static void Common()
    {
        // Every scene gets settings and two hands, LeftHand at x = -3 and RightHand at x = 3,
        // tagged "hand" with kinematic bodies; Program's grab finds the hands by these names.
        Obj("GameSettings", 0, 0, 0).AddComponent<gameSettings>();
        foreach (var (name, x) in new[] { ("LeftHand", -3f), ("RightHand", 3f) })
            Obj(name, x, 1, 0).Tag("hand").Box(0.2f).Body(true).AddComponent<Hand>();
    }

    /// <summary>
    /// Buttons are unit trigger boxes at height 1 carrying component T.
    /// </summary>
    static T Button<T>(string name, float x, float z, GameObject parent = null) where T : Component, new() =>
        Obj(name, x, 1, z, parent).Box(1, true).AddComponent<T>();

    // ---- scene 0 ----

    static void MainMenu()
    {
        Common();
        var menu = Obj("MainMenu", 0, 1, 10);
        // Containers sit at their parent's position; the buttons are made with Obj, which takes
        // absolute coordinates, so those are not offsets from the container.
        var buttons = Child(menu, "Buttons");
        var board = Obj("OptionsBoard", 0, 1, 20);
        var optionButtons = Child(board, "OptionsButtons");
        var start = Obj("Menu", 0, 0, 0).AddComponent<startGame>();
        start.MainMenu = menu;
        start.Options = board;
        // One Options component works both ways: OptionsButton points it at the board and
        // BackButton at the menu. StartButton's sceneID 1 is the cottage.
        Button<Options>("OptionsButton", -4, 10, buttons).optionsBoard = board;
        Button<restart>("StartButton", 0, 10, buttons).sceneID = 1;
        Button<end_game>("QuitButton", 4, 10, buttons);
        var deathText = Obj("DeathText", -6, 3, 20).AddComponent<Text>();
        Button<isReal>("DeathButton", -6, 20, optionButtons).tempText = deathText;
        Button<addvolume>("VolumeUp", -2, 20, optionButtons);
        Button<lessvolume>("VolumeDown", 2, 20, optionButtons);
        Button<Options>("BackButton", 6, 20, optionButtons).optionsBoard = menu;
        var volume = Obj("VolumeManager", 0, 0, 0);
        volume.AddComponent<volumeManager>().testSound = Sound(volume, "TestSound");
    }

    // ---- scene 2 ----

    static void Death()
    {
        Common();
        var text = Obj("YouDied", 0, 3, 10).AddComponent<Text>();
        text.text = "You died";
        text.color = Color.red;
        var died = text.gameObject.AddComponent<youDied>();
        died.StartColor = Color.clear;
        died.DeltaTimeDevider = 2;
        // Restarting from the death scene loads the cottage, build index 1, not the main menu.
        Button<restart>("RestartButton", -4, 10).sceneID = 1;
        Button<end_game>("QuitButton", 4, 10);
    }

    // ---- scene 1 ----

    static void Cottage()
    {
        Common();
        // A unit box scaled to 400 × 1 × 400 and centred at y = -0.5, so its top face lies at y =
        // 0; it has no Rigidbody.
        Obj("Ground", 0, -0.5f, 0).Box().transform.localScale = new Vector3(400, 1, 400);
        var area = Obj("Pelialue", 0, 5, 0).Box(1, true);
        // Scaled 200 × 20 × 200 around (0, 5, 0), the Pelialue trigger spans x and z from -100 to
        // 100 and y from -5 to 15.
        area.transform.localScale = new Vector3(200, 20, 200);
        area.AddComponent<PelialueTrigger>();

        // The order matters: Player runs first because Minigames needs its PlayerScore, and
        // Minigames runs before Oculus, which looks RuleBoard up by name.
        var player = Player();
        Sauna();
        Cabin();
        Grill();
        Axe();
        Minigames(player);
        Oculus();
        Rest();
    }

    static PlayerScore Player()
    {
        // The player is a kinematic body whose particles play from the start; the Victory sound
        // plays through onVictoryReached.
        var player = Obj("Player", 0, 1.5f, 0).Tag("Player").Particles().Box(0.5f).Body(true);
        var score = player.AddComponent<PlayerScore>();
        var victory = Sound(player, "Victory");
        score.onVictoryReached.AddListener(victory.PlayOneShotSound);

        // Mouth is a small trigger 0.3 above the player, at (0, 1.8, 0).
        var mouth = Child(player, "Mouth", 0, 0.3f, 0).Box(0.3f, true);
        var eat = mouth.AddComponent<Consume>();
        eat.HyvaaMakkaraaSoitin = Sound(mouth, "HyvaaMakkaraaSoitin");
        eat.PahaaMakkaraaSoitin = Sound(mouth, "PahaaMakkaraaSoitin");
        eat.palanuttaMakkaraaSoitin = Sound(mouth, "palanuttaMakkaraaSoitin");
        eat.VahinkoaOtetaan = Sound(mouth, "VahinkoaOtetaan");
        eat.KalianJuontiAani = Sound(mouth, "KalianJuontiAani");
        eat.Royhtays = Sound(mouth, "Royhtays");
        eat.makkaraPaloja = Prefab("MakkaraPaloja");

        var menu = Obj("InGameMenu", 0, 2.75f, 0.5f);
        // BackToMenu loads build index 0, the main menu.
        Obj("BackToMenu", -3, 2.75f, 0.5f, menu).Box(1, true).AddComponent<restart>().sceneID = 0;
        Obj("QuitButton", 3, 2.75f, 0.5f, menu).Box(1, true).AddComponent<end_game>();

        // Body is a separate top-level object at (0, 1, 0), not a child of Player, and reaches the
        // player only through the player field.
        var body = Obj("Body", 0, 1, 0).Box(0.5f, true).Body(true);
        var interact = body.AddComponent<playerInteract>();
        interact.player = player;
        interact.menu = new[] { menu };
        interact.Curses = Sound(body, "Curses").gameObject;
        interact.Ilimoja = Sound(body, "Ilimoja");
        interact.VastaAani = Sound(body, "VastaAani");
        interact.AahPerkele = Sound(body, "AahPerkele");
        interact.VesiSade = Sound(body, "VesiSade");
        interact.VesiSadeObjecti = Obj("Rain", 0, 10, 0);
        interact.LumiSadeObjecti = Obj("Snow", 0, 10, 0);
        // Rain and Snow are assigned first and then switched off, so both start inactive.
        interact.VesiSadeObjecti.SetActive(false);
        interact.LumiSadeObjecti.SetActive(false);
        return score;
    }

    /// <summary>
    /// Each call makes a new Fire prefab, so Kiuas and Halko each get their own.
    /// </summary>
    static GameObject Fire() => Prefab("Fire").Particles();

    static GameObject Ball(string name, string tag)
    {
        // Each call makes a new prefab, so the VesiBallo used by Kauha and the one used by the
        // grill's bottles are separate assets with the same name and tag.
        var ball = Prefab(name).Tag(tag).Box(0.2f).Body();
        ball.AddComponent<VesiBalloScript>();
        return ball;
    }

    static void Sauna()
    {
        Obj("sauna", 20, 5, 20).Mesh();
        var kiuas = Obj("Kiuas", 12, 1, 12).Box(1, true);
        var stove = kiuas.AddComponent<KiuasScript>();
        stove.Fire = Fire();
        stove.Smoke = Child(kiuas, "Smoke", 0, 0.5f, 0);
        // tuli starts stopped, since its playOnAwake is off.
        stove.tuli = Child(kiuas, "tuli", 0, 1, 0).Particles(false);
        stove.log = Prefab("Log").Body();
        stove.log.AddComponent<Throwable>();
        stove.log.AddComponent<Interactable>();
        stove.mittari = Obj("Mittari", 14, 2, 12);
        stove.mittari.AddComponent<Mittari>();
        stove.saunanOvi = Obj("SaunaDoor", 16, 2, 8);
        stove.saunanOvi.AddComponent<SaunaDoorScript>();
        stove.HalotLoppu = Sound(kiuas, "HalotLoppu");
        stove.HalotVahissa = Sound(kiuas, "HalotVahissa");
        stove.Noniin = Sound(kiuas, "Noniin");
        stove.Saunatulessa = Sound(kiuas, "Saunatulessa");
        stove.SaunaPalo = Sound(kiuas, "SaunaPalo");

        // KiuasTrigger carries its own PlaySound next to KiuasTriggerScript, and its KiuasHoyry
        // particles start stopped.
        var steam = Obj("KiuasTrigger", 12, 1, 16).Box(1, true);
        steam.AddComponent<PlaySound>();
        steam.AddComponent<KiuasTriggerScript>().kiuasHoyry = Child(steam, "KiuasHoyry", 0, 0.5f, 0).Particles(false);

        var kauha = Obj("Kauha", 16, 1, 12).Box(0.5f).Body();
        var ladle = kauha.AddComponent<KauhaScript>();
        ladle.vesiPartikkeli = Child(kauha, "VesiPartikkeli").Particles(false);
        ladle.vesikauhassa = Child(kauha, "WaterInKauha").Mesh();
        ladle.vesiBallo = Ball("VesiBallo", "VesiBallo");
        ladle.vesiBalloPos = Child(kauha, "VesiBalloPos", 0, 0.5f, 0).transform;
        ladle.KauhaAanet = Sound(kauha, "KauhaAanet");
        // Sanko carries only a tag and a trigger box.
        Obj("Sanko", 16, 1, 16).Tag("Sanko").Box(1, true);

        var shower = Obj("Shower", 20, 1, 8).Box(1, true);
        var rain = shower.AddComponent<VesiSadeScript>();
        // The two Vesisade systems sit 0.3 either side of the shower and 1 above it, both stopped.
        rain.vesisade1 = Child(shower, "Vesisade1", -0.3f, 1, 0).Particles(false);
        rain.vesisade2 = Child(shower, "Vesisade2", 0.3f, 1, 0).Particles(false);
        Obj("Vihta", 20, 1, 12).Tag("Vihta").Box(0.5f).Body();
        Obj("HalkoPiece", 8, 1, 12).Tag("HalkoPiece").Box(0.25f).Body();
    }

    static void Cabin()
    {
        var door = Obj("CabinDoor", -12, 1, 12).Box(1, true);
        var lockScript = door.AddComponent<MokinOvi>();
        lockScript.ovi = Child(door, "DoorHinge", 0.5f, 0, 0);
        // The hinge's CircularDrive starts disabled, and the Avain and Teleport children start
        // inactive; the loose Key tagged "avain" is a different object at (-12, 1, 8).
        lockScript.ovi.AddComponent<CircularDrive>().enabled = false;
        lockScript.avain = Child(door, "Avain", 0, 1, 0);
        lockScript.teleport = Child(door, "Teleport", 0, 0, -1);
        lockScript.avain.SetActive(false);
        lockScript.teleport.SetActive(false);
        door.AddComponent<AudioSource>();
        Obj("Key", -12, 1, 8).Tag("avain").Box(0.25f).Body();
    }

    /// <summary>A bottle: open it with removeKorkki and tip it to pour balls of its liquid.</summary>
    static Neste Bottle(GameObject bottle, GameObject ball, bool endless, float amount)
    {
        // Bottles are non-kinematic bodies, and their balls come from a point 0.5 above the
        // bottle.
        bottle.Box(0.2f).Body();
        var neste = bottle.AddComponent<Neste>();
        neste.nesteBallo = ball;
        neste.isLoputon = endless;
        neste.nesteMaara = amount;
        neste.nesteBalloPos = Child(bottle, "NesteBalloPos", 0, 0.5f, 0).transform;
        neste.nestePartikkeli = Child(bottle, "NestePartikkeli").Particles(false);
        neste.KaliaLoppu = Sound(bottle, "KaliaLoppu");
        neste.LisaaKaliaa = Sound(bottle, "LisaaKaliaa");
        return neste;
    }

    static GameObject Beer(GameObject g, GameObject ball)
    {
        // Beers are finite bottles holding 25, tagged "Olut", with TolkkiScript added.
        Bottle(g.Tag("Olut"), ball, false, 25);
        g.AddComponent<TolkkiScript>();
        return g;
    }

    static GameObject SausagePack(GameObject g) => g.Tag("MakkaraPaketti").Box(0.2f).Body();

    static GameObject Sausage(GameObject g)
    {
        g.Tag("Makkara").Box(0.3f).Body().Mesh().AddComponent<MakkaraScript>();
        return g;
    }

    static void Grill()
    {
        var rilli = Obj("Rilli", -12, 1, -12).Tag("Rilli").Box(1, true);
        var grill = rilli.AddComponent<RilliScript>();
        // Unlike Kiuas's tuli, RilliFire plays from the start.
        grill.firechild = Child(rilli, "RilliFire", 0, 0.5f, 0).Particles();
        grill.Noniin = Sound(rilli, "Noniin");
        Sausage(Obj("Makkara", -16, 1, -12));
        Obj("Tulitikkuaski", -8, 1, -12).Tag("Tulitikkuaski").Box(0.25f).Body().AddComponent<TikkuaskiScript>();
        // Sytytysneste is finite at 30, while Vesipullo is endless at 25; its water ball also
        // fills both Olut objects.
        Bottle(Obj("Sytytysneste", -12, 1, -16), Ball("SytytysNesteBallo", "SytytysNesteBallo"), false, 30);
        var water = Ball("VesiBallo", "VesiBallo");
        Bottle(Obj("Vesipullo", -16, 1, -16), water, true, 25);

        var box = Obj("Kylmalaukku", -20, 1, -12).Box(1, true);
        var cool = box.AddComponent<KylmalaukkuScript>();
        // Spawn points sit 0.25 either side of Kylmalaukku at (-20, 1, -12): MakSpawnPos at x =
        // -20.25 and TolkSpawnPos at -19.75, where the loose MakkaraPaketti and Olut below start.
        cool.MakSpawnPos = Child(box, "MakSpawnPos", -0.25f, 0, 0).transform;
        cool.TolkSpawnPos = Child(box, "TolkSpawnPos", 0.25f, 0, 0).transform;
        // These templates are built with new GameObject rather than Obj, so no position is set on
        // them before MakeAsset.
        cool.tempmak = Host.MakeAsset(SausagePack(new GameObject("MakkaraPaketti")));
        cool.temptolk = Host.MakeAsset(Beer(new GameObject("Olut"), water));
        SausagePack(Obj("MakkaraPaketti", -20.25f, 1, -12));
        Beer(Obj("Olut", -19.75f, 1, -12), water);
    }

    static void Axe()
    {
        var axe = Obj("Axe", 0, 1, -12).Tag("Axe").Box(0.3f).Body();
        axe.AddComponent<Respawn>().respawnPoint = Obj("AxeRespawn", 0, 1, -16).transform;
        // The blade is a trigger 0.3 above the axe, tagged "axeCut", carrying PlaySound and
        // Kirves; the axe itself returns to AxeRespawn through Respawn.
        var blade = Child(axe, "AxeBlade", 0, 0.3f, 0).Tag("axeCut").Box(0.5f, true);
        blade.AddComponent<PlaySound>();
        var kirves = blade.AddComponent<Kirves>();
        kirves.halkoPieces = Prefab("HalkoPieces").Mesh();
        // The halkoPieces prefab holds two HalkoPiece children 0.3 either side along x, and
        // Makkarat likewise holds two Makkara.
        foreach (float x in new[] { -0.3f, 0.3f })
            Child(kirves.halkoPieces, "HalkoPiece", x).Tag("HalkoPiece").Box(0.2f).Body();
        kirves.makkarat = Prefab("Makkarat");
        foreach (float x in new[] { -0.3f, 0.3f }) Sausage(Child(kirves.makkarat, "Makkara", x));

        var halko = Obj("Halko", 4, 1, -12).Tag("Halko").Box(0.5f).Body().Mesh();
        var fire = halko.AddComponent<burn>();
        fire.Fire = Fire();
        fire.hurt = Sound(halko, "hurt");
        fire.damage = 10;
    }

    static void Minigames(PlayerScore player)
    {
        var games = Obj("Games", 0, 1, 20);
        games.AddComponent<PlaySound>();
        var gams = games.AddComponent<gams>();
        gams.tagName = "miniGame";
        // The array order sets the indexes, with 0 for Mölkky and 1 for the throwing wall, and
        // each pad's spawnNumber below uses the same index.
        gams.miniGames = new[] { Molkky(), ThrowingWall() };

        var pads = new gam[2];
        foreach (var (name, x, n) in new[] { ("MolkkyPad", -4f, 0), ("WallPad", 4f, 1) })
        {
            // The pads are trigger buttons at z = 24, at x = -4 and x = 4, with tagn set to
            // "hand".
            pads[n] = Button<gam>(name, x, 24);
            pads[n].spawnNumber = n;
            pads[n].tagn = "hand";
        }
        var board = Obj("GameBoard", 0, 3, 28);
        board.AddComponent<TextMesh>();
        board.AddComponent<GameBoard>().gaem = games;
        var rules = Obj("RuleBoard", 4, 3, 28);
        rules.AddComponent<TextMesh>();
        rules.AddComponent<RuleBoard>().gaem = games;
        var score = Obj("ScoreText", -4, 3, 28);
        score.AddComponent<TextMesh>();
        score.AddComponent<ScoreText>().player = player.gameObject;

        // F grants victoryScore through AddScore, and T calls testc on pads[0], the Mölkky pad
        // only.
        var keys = Obj("PressFToWin", 0, 0, 0).AddComponent<PressFToWin>();
        keys.winKey = KeyCode.F;
        keys.winTheGame.AddListener(() => player.AddScore(player.victoryScore));
        keys.toggleKey = KeyCode.T;
        keys.toggleTest.AddListener(pads[0].testc);

        var spawner = Obj("PrizeSpawner", 8, 1, -4).AddComponent<ObjectSpawner>();
        spawner.prefab = Prefab("Prize");
    }

    static GameObject Molkky()
    {
        var field = Obj("MolkkyField", -10, 1, 40);
        var molkky = Prefab("Molkky").Tag("miniGame");
        molkky.AddComponent<PlaySound>();
        var game = molkky.AddComponent<molkkyScript1>();
        game.gameName = "Mölkky";
        game.gameLoc = field.transform;
        game.ModelScale = new Vector3(0.3f, 0.3f, 0.3f);
        game.targetModel = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            // Twelve pins, Pin1 to Pin12, each tagged miniGame with KapulaSound and PlaySound.
            game.targetModel[i] = Prefab("Pin" + (i + 1)).Tag("miniGame");
            game.targetModel[i].AddComponent<KapulaSound>();
            game.targetModel[i].AddComponent<PlaySound>();
        }
        game.LogModel = Prefab("Kapula").Tag("miniGame");
        return molkky;
    }

    static GameObject ThrowingWall()
    {
        var field = Obj("WallField", 10, 1, 40);
        var wall = Prefab("ThrowingWall").Tag("miniGame");
        // The wall is placed before its holes, so their offsets count from (10, 1, 40): GreenHole
        // lands at (7, 2, 40), BlueHole at (10, 2, 40) and RedHole at (13, 2, 40).
        wall.transform.position = field.transform.position;
        var game = wall.AddComponent<throwingWallScript>();
        game.gameName = "Throwing wall";
        game.gameLoc = field.transform;
        game.itemSpawn = Obj("WallSpawn", 10, 1, 36).transform;
        game.WinScore = 25;
        game.throwItems = new GameObject[3];
        for (int i = 0; i < 3; i++) game.throwItems[i] = Prefab("Peabag" + (i + 1)).Box(0.2f).Body().Mesh();
        var holes = new GameObject[3];
        // The last number is the index in holes, not the order of creation: Blue is 0, Red 1 and
        // Green 2, worth 2, 5 and 1 points, and colors gets them in that index order.
        foreach (var (name, x, points, i) in new[] { ("GreenHole", -3f, 1, 2), ("BlueHole", 0f, 2, 0), ("RedHole", 3f, 5, 1) })
        {
            holes[i] = Child(wall, name, x, 1, 0).Box(1, true).Mesh();
            holes[i].AddComponent<throwingWallHoleScript>().PointValue = points;
        }
        wall.AddComponent<colors>().objects = holes;
        return wall;
    }

    static void Oculus()
    {
        var rig = Obj("OVRCameraRig", 0, 1.5f, 32);
        rig.AddComponent<OVRCameraRig>();
        var teleport = rig.AddComponent<Teleport>();
        teleport.m_Telepoint = Obj("TeleportPoint", 0, 1.5f, 32).AddComponent<TeleportPoint>();
        rig.AddComponent<OVRResetOrientation>();
        rig.AddComponent<RenderScale>();
        var left = Child(rig, "LeftController", -0.5f);
        left.AddComponent<LineRenderer>();
        // Both controllers share the rig's Teleport: the left one through Controllers, the right
        // one through RayCastForward, which draws with its own LineRenderer.
        left.AddComponent<Controllers>().m_teleport = teleport;
        var right = Child(rig, "RightController", 0.5f);
        var pointer = right.AddComponent<RayCastForward>();
        pointer.laserLineRenderer = right.AddComponent<LineRenderer>();
        pointer.Teleporter = teleport;
        Obj("Telepoint", -4, 1.5f, 44).Tag("Telepoint").Box();
        // RuleBoard is found by name at build time, and UIElement.Toggle then flips its active
        // state.
        Obj("InfoButton", 4, 1.5f, 44).Tag("UI").Box().AddComponent<UIElement>().target = GameObject.Find("RuleBoard");
    }

    static void Rest()
    {
        var laser = Obj("LaserGun", 20, 1, -12);
        laser.AddComponent<LaserScript>().laserLineRenderer = laser.AddComponent<LineRenderer>();

        var thrower = Obj("Thrower", 20, 1, -20);
        thrower.AddComponent<SteamVR_TrackedObject>().index = SteamVR_Controller.RightIndex;
        var toss = thrower.AddComponent<SteamVR_TestThrow>();
        toss.prefab = Prefab("Ball").Box(0.2f).Body();
        // Thrown balls attach at a kinematic point 0.5 ahead in z; the field takes the point's
        // Rigidbody, not its GameObject.
        toss.attachPoint = Child(thrower, "AttachPoint", 0, 0, 0.5f).Box(0.2f).Body(true).GetComponent<Rigidbody>();

        var cam = Obj("TrackedCamera", 24, 1, -20).AddComponent<SteamVR_TestTrackedCamera>();
        cam.material = new Material("CameraMaterial");
        cam.target = Obj("CameraScreen", 24, 3, -20).transform;

        Obj("EyeRay", 0, 2, 0).AddComponent<VREyeRayCaster>();
        Obj("WaitCursor", 0, 2, 1).AddComponent<OVRWaitCursor>();
        Obj("Tikka", 28, 1, -12).Box(0.2f).Body().AddComponent<TikkaTest>();
        Obj("Sparks", 28, 1, -4).Particles().AddComponent<ParticleJuttu>();
        // AddComponent<PlaySound> returns the component, so .gameObject puts Kiroilua on the same
        // object as its PlaySound.
        Obj("Kiroilua", 0, 0, 0).AddComponent<PlaySound>().gameObject.AddComponent<Kiroilua>();
        Obj("ToistaAani", 0, 0, 0).AddComponent<PlaySound>().gameObject.AddComponent<ToistaAani>();
    }
}
