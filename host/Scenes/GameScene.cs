// The host's game scenes World{w}_Theme{t}, built in code as the Unity scene wired them. The common part
// (player, camera, bow, arrow prefab, managers, the UI with all its panels, the minimap canvas) is the same
// in all six scenes; each world adds its level data in GameWorld1.cs, GameWorld2.cs or GameWorld3.cs.
using System.Reflection;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static SceneKit;

/// <summary>The shared objects of a game scene, handed to the world parts.</summary>
public class GameRefs
{
    /// <summary>
    /// World picks whether World1, World2 or World3 fills the levels; Theme is read by the world
    /// builders, and world 1 swaps two target kinds when it is 2.
    /// </summary>
    public int World, Theme;
    public GameObject Player;
    public ThidPersonExampleController Controller;
    public BulletCamera Camera;
    public BowAnimation Bow;
    public GameManager Game;
    public InGameLevelsManager LevelsManager;
    public TargetHitManager Hits;
    public UIHandler UI;
    public SoundManager Sound;
    /// <summary>"UI": the HUD and every pop-up (the arrow hides it during a camera effect).</summary>
    public Transform Canvas;
    /// <summary>"MiniMapCanvas": the world 2/3 minimap goes here.</summary>
    public Transform MiniMap;
    /// <summary>Parent of the Level{n} roots.</summary>
    public Transform Levels;
    /// <summary>The 15 entries InGameLevelsManager indexes (levels n and n+1 share entry ceil(n/2)); the world fills them.</summary>
    public LevelDatas[] LevelData = new LevelDatas[15];
}

/// <summary>Plays an EventTrigger's part: pointer down/up on a UI object call the scene's methods.</summary>
public class GamePointer : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Either action may stay null; the null-conditional calls make a press or release with no
    /// handler do nothing.
    /// </summary>
    public UnityAction Down, Up;
    public void OnPointerDown(PointerEventData eventData) { Down?.Invoke(); }
    public void OnPointerUp(PointerEventData eventData) { Up?.Invoke(); }
}

public static partial class Scenes
{
    /// <summary>
    /// Order matters: the common part must exist before a world adds levels under r.Levels or maps
    /// under r.MiniMap. Any world number other than 1 or 2 builds world 3.
    /// </summary>
    static void GameScene(int world, int theme)
    {
        GameRefs r = GameCommon(world, theme);
        // The world builder runs before the blank fill, so the entries it sets are kept and only
        // null ones are replaced.
        if (world == 1) World1(r);
        else if (world == 2) World2(r);
        else World3(r);
        // An entry the world leaves empty is a blank one, so the scene still loads.
        for (int e = 0; e < r.LevelData.Length; e++)
            if (r.LevelData[e] == null) r.LevelData[e] = GameLevel(r, e + 1, new[] { 0 }, 100000);
        // Blank entries (one set, zero targets, 100000 s) reach the manager with TotalScore 0; the
        // manager holds this very array, not a copy.
        r.LevelsManager._levelDatas = r.LevelData;
    }

    /// <summary>
    /// A level entry: an inactive "Level{n}" root with an area and the start point (origin, facing +z), and per
    /// target set an inactive "Set{i}" root at its shoot point straight ahead (z = 6, 15, 24...) holding a
    /// "ShootPosition" trigger, plus an inactive "Props{i}". The world puts each set's targets under its root.
    /// </summary>
    public static LevelDatas GameLevel(GameRefs r, int entry, int[] targetsInSets, int seconds)
    {
        // The level root starts inactive and hangs under r.Levels, so entry n becomes "Level{n}"
        // there.
        GameObject root = Go("Level" + entry, r.Levels, false);
        // total sums the per-set counts, and TotalScore gives 10 points a target: {2, 1} gives 3
        // targets and 30 points, while an empty array gives no sets and 0 points.
        int n = targetsInSets.Length, total = 0;
        foreach (int c in targetsInSets) total += c;
        // _iTargetInEachProbs keeps the caller's array itself, and the forest data carries an
        // empty animal array rather than null.
        LevelDatas d = new LevelDatas
        {
            levelNumber = "" + entry, _TargetLevelObject = root,
            _AreaParent = Go("Area", root.transform, false).transform,
            _StartPosition = Go("Start", root.transform).transform,
            _TargetPositions = new Transform[n], _allProps = new GameObject[n],
            _iTargetInEachProbs = targetsInSets, TimeForLevelinSec = seconds, TotalScore = total * 10,
            _ForestLevelData = new ForestLevelsData { _AnimalsLevelData = new AnimalsLevelData[0] }
        };
        for (int i = 0; i < n; i++)
        {
            Transform set = Go("Set" + (i + 1), root.transform, false).transform;
            // Positions are relative to the level root, so the sets move with it; each set is 9 m
            // further along +z than the one before.
            set.localPosition = new Vector3(0f, 0f, 6f + 9f * i);
            GameObject shoot = Go("ShootPosition", set);
            // The tag marks the trigger box at the set's shoot point.
            shoot.tag = "ShootPosition";
            BoxCollider box = shoot.AddComponent<BoxCollider>();
            box.isTrigger = true;
            // A centre of y 1.5 and a height of 3 make the box reach from 0 to 3 m above the set;
            // it is 4 m wide across the path and 1 m deep along it.
            box.center = new Vector3(0f, 1.5f, 0f);
            box.size = new Vector3(4f, 3f, 1f);
            // Index i of _TargetPositions, _allProps and _iTargetInEachProbs refers to the same
            // set.
            d._TargetPositions[i] = set;
            // Props roots hang from the level root, not from the set, so they stay at the level's
            // origin.
            d._allProps[i] = Go("Props" + (i + 1), root.transform, false);
        }
        return d;
    }

    /// <summary>The enemy minimap of worlds 2 and 3: EnemyMapHandler keeps one red blip per enemy under "Blips".</summary>
    public static void GameEnemyMap(GameRefs r, string name, string baseName)
    {
        // Needs r.MiniMap, which GameCommon sets last, so this must run after GameCommon returns.
        GameObject map = Ui(name, r.MiniMap);
        Img(baseName, map.transform);
        EnemyMapHandler handler = map.AddComponent<EnemyMapHandler>();
        // Blips go under a "Blips" child of the map, beside the base image named baseName.
        handler._parentTransform = Ui("Blips", map.transform).transform;
        // The blip template is built with no parent, so it is not part of the map; the handler's
        // prefab is Engine.Prefab's result for it.
        GameObject blip = Ui(name + "Blip");
        blip.AddComponent<Image>().color = Color.red;
        blip.AddComponent<Blip>();
        handler._EnemyIndicatorPreFab = Engine.Prefab(blip);
    }

    /// <summary>A solid box (no script), e.g. ground, walls, stands.</summary>
    public static GameObject GameSolid(string name, Transform parent, Vector3 localPosition, Vector3 size)
    {
        // The collider keeps its default centre, so the box is centred on localPosition at full
        // size; a size y of 1 at y -0.5 spans -1 to 0.
        GameObject g = Go(name, parent, localPosition);
        g.AddComponent<BoxCollider>().size = size;
        return g;
    }

    /// <summary>Sets a field by name, [SerializeField] private ones too.</summary>
    public static void GameField(object o, string field, object value)
    {
        // The field is looked up on the runtime type of o, public or not, so the name must be
        // spelt as declared there.
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, value);
    }

    /// <summary>
    /// An empty named object handed to Engine.Prefab.
    /// </summary>
    static GameObject Prefab(string name) { return Engine.Prefab(Go(name)); }

    static GameRefs GameCommon(int world, int theme)
    {
        GameRefs r = new GameRefs { World = world, Theme = theme };
        // The back key's object is kept across scenes; the menu's one serves when the game was reached from there.
        if (Object.FindObjectOfType<BackButtonScript>() == null) Add<BackButtonScript>("BackButtonScript");
        // An EventSystem in the scene lets UI pointer events reach handlers such as GamePointer
        // and the buttons.
        Add<EventSystem>("EventSystem");

        // Ground and an enclosure (hills in the art) that a missed arrow strikes.
        Transform terrain = Go("Terrain").transform;
        // The ground's top is at y 0 (centre -0.5, height 1), and it spans x -80 to 80 and z -60
        // to 100; the four hills stand on those edges.
        GameSolid("Ground", terrain, new Vector3(0f, -0.5f, 20f), new Vector3(160f, 1f, 160f));
        // Each wall is 90 m tall and centred at y 40, so it reaches from -5 to 85 and meets the
        // sky slab at y 85.
        GameSolid("HillNorth", terrain, new Vector3(0f, 40f, 100f), new Vector3(160f, 90f, 1f));
        GameSolid("HillSouth", terrain, new Vector3(0f, 40f, -60f), new Vector3(160f, 90f, 1f));
        GameSolid("HillEast", terrain, new Vector3(80f, 40f, 20f), new Vector3(1f, 90f, 160f));
        GameSolid("HillWest", terrain, new Vector3(-80f, 40f, 20f), new Vector3(1f, 90f, 160f));
        GameSolid("Sky", terrain, new Vector3(0f, 85f, 20f), new Vector3(160f, 1f, 160f));
        // Every level root made by GameLevel is parented here.
        r.Levels = Go("Levels").transform;

        SoundManager sound = r.Sound = Add<SoundManager>("SoundManager");
        // The button source is an extra AudioSource on the SoundManager's own object.
        sound._BtnSource = sound.gameObject.AddComponent<AudioSource>();
        // Clips are 1 s long by default; only the music is made 60 s long.
        sound._BGClip = Clip("GameMusic", 60f);
        sound._BtnEffects = Clip("Button"); sound._TitleEffect = Clip("Title"); sound._AnimationSliderEffect = Clip("Slide");
        sound._StarEffects = Clip("Star"); sound._LeftLegClip = Clip("LeftLeg"); sound._RightLegClip = Clip("RightLeg");
        sound._CollectBowClip = Clip("CollectBow"); sound._ArrowHitClip = Clip("ArrowHit"); sound._ArrowRelaseClip = Clip("ArrowRelease");
        sound._LF = Clip("LevelFailed"); sound._LC = Clip("LevelComplete");
        // Each animal sound list holds a single clip.
        sound._WolfClips = new[] { Clip("Wolf") }; sound._GoatClips = new[] { Clip("Goat") }; sound._ElephantClips = new[] { Clip("Elephant") };
        sound._LionClips = new[] { Clip("Lion") }; sound._BearClips = new[] { Clip("Bear") }; sound._ZebraClips = new[] { Clip("Zebra") };
        sound._ZombieClip = new[] { Clip("Zombie") };
        // Sound0 and Sound1 form the on/off icon pair.
        sound._OnOff = Sprites("Sound", 2);

        // Main camera: third-person follow, then the aim view with the bow in hand.
        GameObject camGo = Go("Main Camera");
        // The MainCamera tag is what Unity's Camera.main looks up.
        camGo.tag = "MainCamera";
        camGo.AddComponent<Camera>();
        camGo.AddComponent<AudioListener>();
        BulletCamera cam = r.Camera = camGo.AddComponent<BulletCamera>();
        cam._cameraEffect = CameraFollowEffects.Effect1;
        // The X limits span -360 to 720 degrees and the Y limits -60 to 60; both sensitivities are
        // 5.
        cam._minXAngle = -360f; cam._maxXAngle = 720f; cam._minYAngle = -60f; cam._maxYAngle = 60f;
        cam.sensitivityX = cam.sensitivityY = 5f;
        // SecondaryMesh starts inactive and, as a camera child, carries the bow in view; the
        // controller keeps it as its secondaryMesh.
        GameObject fpsMesh = Go("SecondaryMesh", camGo.transform, false);
        // The bow sits 0.5 m in front of the camera.
        GameObject bowGo = Go("Bow", fpsMesh.transform, new Vector3(0f, 0f, 0.5f));
        Animator bowAnim = bowGo.AddComponent<Animator>();
        bowAnim.AddEvent("Pulled", "OnPullingStart", 0.05f);   // the draw clip shows the arrow on the bow
        bowAnim.AddEvent("LaunchAnim", "LaunchArrow", 0.15f);  // the release clip lets the arrow go
        // The camera drives the bow's Animator as its _gunAnim.
        cam._gunAnim = bowAnim;
        BowAnimation bow = r.Bow = bowGo.AddComponent<BowAnimation>();
        bowGo.AddComponent<BowArrowController>();
        // ArrowOnBow serves both as the bow's arrow mesh and, further down, as the strings' arrow
        // reference.
        bow.bowMesh = Go("ArrowOnBow", bowGo.transform);
        bow.bowTaretObject = Go("AimPoint", bowGo.transform);
        LineRendererController strings = bowGo.AddComponent<LineRendererController>();
        strings._UpperString = Go("UpperString", bowGo.transform).AddComponent<LineRenderer>();
        strings._LowerString = Go("LowerString", bowGo.transform).AddComponent<LineRenderer>();
        // The string tips sit 0.6 m above and below the bow's centre, and the middle point sits
        // 0.028 m forward.
        strings._LineRendererUpperStartPoint = Go("UpperTip", bowGo.transform, new Vector3(0f, 0.6f, 0f));
        strings._LineRendererLowerStartPoint = Go("LowerTip", bowGo.transform, new Vector3(0f, -0.6f, 0f));
        strings._LineRendererRefObj = Go("StringMiddle", bowGo.transform, new Vector3(0f, 0f, 0.028f));
        strings._ArrowRefObject = bow.bowMesh;

        // The arrow prefab: body, tip for the look-ahead ray, trail, and the effect camera (hidden).
        GameObject arrow = Go("Arrow");
        // The arrow's body has no gravity.
        arrow.AddComponent<Rigidbody>().useGravity = false;
        CapsuleCollider shaft = arrow.AddComponent<CapsuleCollider>();
        // Direction 2 is the z axis, so the 0.6 m shaft spans z -0.3 to 0.3, and the Tip at z 0.3
        // marks its front end.
        shaft.direction = 2; shaft.radius = 0.03f; shaft.height = 0.6f;
        Arrow arrowScript = arrow.AddComponent<Arrow>();
        arrowScript._ArrowObj = Go("ArrowMesh", arrow.transform);
        arrowScript._trailRenderer = Go("Trail", arrow.transform);
        // _RaypointPos and _CameraObj are set by reflection, which reaches serialized private
        // fields.
        GameField(arrowScript, "_RaypointPos", Go("Tip", arrow.transform, new Vector3(0f, 0f, 0.3f)));
        // The effect camera starts inactive, 0.4 m to the right of, 0.3 m above and 1.5 m behind
        // the arrow's origin.
        GameObject effectCam = Go("EffectCamera", arrow.transform, false);
        effectCam.transform.localPosition = new Vector3(0.4f, 0.3f, -1.5f);
        Go("Camera", effectCam.transform).AddComponent<Camera>();
        GameField(arrowScript, "_CameraObj", effectCam);
        // Engine.Prefab is called only after the arrow and all its children are set up.
        bow.arrow = Engine.Prefab(arrow);

        // The player with its two control canvases, the pointer arrow and the world-1 map.
        GameObject player = r.Player = Go("Player");
        // The Player tag goes on the object that carries the CharacterController and the
        // controller.
        player.tag = "Player";
        CharacterController cc = player.AddComponent<CharacterController>();
        // A centre of y 1 and a height of 2 put the capsule from the feet at 0 up to 2 m.
        cc.center = new Vector3(0f, 1f, 0f); cc.height = 2f; cc.radius = 0.4f;
        Animator playerAnim = player.AddComponent<Animator>();
        ThidPersonExampleController ctrl = r.Controller = player.AddComponent<ThidPersonExampleController>();
        ctrl._selfAnim = playerAnim;
        ctrl._camera = cam;
        ctrl.primaryMesh = Go("PrimaryMesh", player.transform);
        ctrl.secondaryMesh = fpsMesh;
        ctrl._bowMesh = bowGo;
        // ShootPoint is 1.8 m up on the player; FollowPoint is 2.5 m up and 3.31 m behind.
        ctrl.positionForShoot = Go("ShootPoint", player.transform, new Vector3(0f, 1.8f, 0f));
        ctrl.positionNormal = Go("FollowPoint", player.transform, new Vector3(0f, 2.5f, -3.31f));
        GameObject topArrow = Go("TopArrow", player.transform, new Vector3(0f, 2.6f, 0f));
        // Tagged TopArrow, 2.6 m above the player's origin.
        topArrow.tag = "TopArrow";
        topArrow.AddComponent<UpArrowLocator>();
        GameObject sliderCanvas = Ui("Canvas", player.transform);
        sliderCanvas.AddComponent<Canvas>();
        // The slider starts inactive, and the controller keeps it as sliderGameObj.
        GameObject sliderGo = Ui("Slider", sliderCanvas.transform, false);
        Slider slider = sliderGo.AddComponent<Slider>();
        // Every value change calls OnSliderPull; the new value itself is dropped.
        slider.onValueChanged.AddListener(v => bow.OnSliderPull());
        GamePointer press = sliderGo.AddComponent<GamePointer>();
        // Press and release on the slider reach the bow's button handlers through GamePointer.
        press.Down = bow.OnButtonDown;
        press.Up = bow.OnButtonUp;
        sliderGo.AddComponent<SliderRestScript>();
        bow._slider = slider;
        ctrl.sliderGameObj = sliderGo;
        // The second canvas holds the joystick and the Aim button; the controller keeps the whole
        // canvas as movementObj.
        GameObject stickCanvas = Ui("_TCKCanvas", player.transform);
        stickCanvas.AddComponent<Canvas>();
        GameObject stick = Ui("Joystick", stickCanvas.transform);
        stick.AddComponent<TCKJoystick>();
        // TCKJoystick and Joystick share one object; the controller keeps the Joystick.
        ctrl._joyStick = stick.AddComponent<Joystick>();
        ctrl.movementObj = stickCanvas;
        Btn("Aim", stickCanvas.transform, ctrl.OnAimButton, "Aim");
        // The world-1 map starts inactive under the player, and its blips go under its own Blips
        // child.
        GameObject map = Ui("AncientMap", player.transform, false);
        map.AddComponent<Canvas>();
        AncientMapHandler mapHandler = map.AddComponent<AncientMapHandler>();
        mapHandler._parentTransform = Ui("Blips", map.transform).transform;
        GameObject blip = Ui("Blip");
        blip.AddComponent<Image>();
        blip.AddComponent<Blip>();
        // As with the enemy map, the blip is built with no parent and becomes the handler's
        // prefab.
        mapHandler._TargetIndicatorPreFab = Engine.Prefab(blip);
        ctrl._MapObject = map;

        // Managers.
        GameManager game = r.Game = Add<GameManager>("GameManager");
        // GameManager reaches the player through the controller.
        game.characterControl = ctrl;
        InGameLevelsManager levels = r.LevelsManager = Add<InGameLevelsManager>("InGameLevelsManager");
        // Three colours: red, yellow and green, in that order.
        levels._VaroiusColors = new[] { Color.red, Color.yellow, Color.green };
        // A single material on the "Outlined" shader, named TargetOutline.
        levels._MaterialsToChangeColor = new[] { new Material(Shader.Find("Outlined")) { name = "TargetOutline" } };
        TargetHitManager hits = r.Hits = Add<TargetHitManager>("TargetHitManager");
        // The hit effects are empty objects passed through Prefab.
        hits.mg_Woodeffect = Prefab("DustEffect");
        hits.mg_potEffect = Prefab("PotBreakEffect");
        hits.mg_BloodEffect = Prefab("BloodEffect");

        // GameUI reads r.Sound to give it the sound button, so it must run after the SoundManager
        // is made.
        GameUI(r);
        GameObject miniMap = Ui("MiniMapCanvas");
        miniMap.AddComponent<Canvas>();
        // MiniMap is set last; GameEnemyMap depends on it.
        r.MiniMap = miniMap.transform;
        return r;
    }

    /// <summary>UIHandler and its canvas "UI": HUD, instructions, tutorial and every pop-up.</summary>
    static void GameUI(GameRefs r)
    {
        // The UI's named buttons report to this UIHandler through OnButtonClick.
        UIHandler ui = r.UI = Add<UIHandler>("UIHandler");
        // Tag binds a string to ui.OnButtonClick; callers pass a button's own name, so name and
        // tag match.
        UnityAction Tag(string tag) { return () => ui.OnButtonClick(tag); }
        GameObject root = Ui("UI");
        root.AddComponent<Canvas>();
        // r.Canvas is the "UI" root, and every HUD object and pop-up below is made under it.
        Transform canvas = r.Canvas = root.transform;
        GameObject Popup(string name)
        {
            // Pop-ups start inactive and carry PopUpEffects.
            GameObject p = Ui(name, canvas, false);
            p.AddComponent<PopUpEffects>();
            return p;
        }
        // A pop-up with its message and two buttons whose names UIHandler.OnButtonClick answers.
        GameObject Ask(string name, string text, string yes = "Yes", string yesCaption = "Yes", string no = "No", string noCaption = "No")
        {
            // The message is a direct child named Text, made before the buttons, so Find("Text")
            // on the pop-up returns it; the button captions are one level deeper.
            GameObject p = Popup(name);
            Label("Text", p.transform, text);
            Btn(yes, p.transform, Tag(yes), yesCaption);
            Btn(no, p.transform, Tag(no), noCaption);
            return p;
        }

        // HUD.
        GameObject hud = ui._InGameUI = Ui("InGameUI", canvas);
        PlayArea_UI play = hud.AddComponent<PlayArea_UI>();
        GameObject top = play._TopBase = Ui("TopBase", hud.transform);
        play.Panel_Time = Ui("Panel_Time", top.transform);
        ui._TimerText = Label("TimerText", play.Panel_Time.transform);
        play.Panel_Targets = Ui("Panel_Targets", top.transform);
        ui._TargetCount = Label("TargetCount", play.Panel_Targets.transform);
        // Panel_Score serves only as a parent for the score text; PlayArea_UI keeps no field for
        // it.
        ui._ScoreText = Label("ScoreText", Ui("Panel_Score", top.transform).transform);
        play.Panel_Arrow = Ui("Panel_Arrow", top.transform);
        ui._ArrowText = Label("ArrowText", play.Panel_Arrow.transform);
        play.Panel_Coins = Ui("Panel_Coins", top.transform);
        // Pause and Mission have no caption, so neither has a Text child.
        play.Btn_Pause = Btn("Pause", hud.transform, Tag("Pause")).gameObject;
        GameObject mission = play.Btn_Mission = Btn("Mission", hud.transform, Tag("Mission")).gameObject;
        // The freeze power-up lives on the Mission button, which UIHandler also keeps as
        // _FreezeButton.
        FreezePowerUpButtonScript freeze = mission.AddComponent<FreezePowerUpButtonScript>();
        freeze._TimerFade = Img("TimerFade", mission.transform);
        // The fade image starts disabled.
        freeze._TimerFade.enabled = false;
        freeze._CountObj = Ui("Count", mission.transform);
        Label("Text", freeze._CountObj.transform);
        freeze._CoinCountObj = Ui("CoinCount", mission.transform);
        Label("Text", freeze._CoinCountObj.transform);
        // The blue tint lies on the canvas at half transparency (alpha 0.5) and starts inactive.
        freeze._FreezeBlueImg = Img("FreezeTint", canvas, false).gameObject;
        freeze._FreezeBlueImg.GetComponent<Image>().color = new Color(0.3f, 0.6f, 1f, 0.5f);
        ui._FreezeButton = mission;
        // This is the HUD's free-arrow timer; the arrow purchase pop-up gets a second, separate
        // one.
        ui.TimerForFreeArrows = GameArrowTimer("FreeArrowTimer", hud.transform);
        ui._aniText = Label("AnimalHitText", hud.transform);
        ui._aniText.gameObject.SetActive(false);
        ui._Health = Img("Health", canvas);
        // An alpha of 0 and a disabled component keep the red health overlay invisible at the
        // start.
        ui._Health.color = new Color(1f, 0f, 0f, 0f);
        ui._Health.enabled = false;

        // Instructions and the first-level tutorial hints.
        InstructionHandler ins = Ui("Instructions", canvas).AddComponent<InstructionHandler>();
        ins._InsText = Label("InstructionText", ins.transform);
        ins._HandImg = Img("Hand", ins.transform);
        ins._HandImg1 = Img("Hand1", ins.transform);
        ins._AlphaImg = Img("Shade", ins.transform);
        // The hand and shade images start disabled, so only the instruction text shows.
        ins._HandImg.enabled = ins._HandImg1.enabled = ins._AlphaImg.enabled = false;
        TutorialScript tuto = Ui("Tutorial", canvas).AddComponent<TutorialScript>();
        tuto.tuto1 = Label("Tuto1", tuto.transform, "Move with the joystick.").gameObject;
        tuto.tuto2 = Label("Tuto2", tuto.transform, "Follow the arrow to your bow point.").gameObject;
        tuto.tuto3 = Label("Tuto3", tuto.transform, "Drag to aim at a target.").gameObject;
        tuto.tuto4 = Label("Tuto4", tuto.transform, "Pull the slider down and release to shoot.").gameObject;

        // Time is up: a video for 30 more seconds, or the level fails.
        GameObject timeUp = ui._gWatchVideoForTime = Ui("WatchVideoForTime", canvas, false);
        Label("Text", timeUp.transform, "Time is up! Watch a video for 30 more seconds?");
        Btn("Watch", timeUp.transform, ui.WatchVideoforTime, "Watch");
        Btn("Skip", timeUp.transform, ui.VideoNotWatched, "No, thanks");

        // Level complete.
        GameObject lc = ui._LevelCompleteUI = Ui("LevelComplete", canvas, false);
        LevelComplete_UI lcScript = lc.AddComponent<LevelComplete_UI>();
        lcScript.Ttl_Bar = Label("Title", lc.transform, "Level Complete").gameObject;
        lcScript.Panel_LC = Ui("Panel_LC", lc.transform);
        lcScript._AppricationText = Img("Appreciation", lcScript.Panel_LC.transform).gameObject;
        // Three appreciation sprites, Congrats0 to Congrats2.
        lcScript._Congo_Text = Sprites("Congrats", 3);
        lcScript.Stars = new[] { Img("Star1", lcScript.Panel_LC.transform), Img("Star2", lcScript.Panel_LC.transform), Img("Star3", lcScript.Panel_LC.transform) };
        // One position per star, left, middle and right; the middle one sits 30 higher.
        lcScript._StarPos = new[] { new Vector3(-150f, 100f, 0f), new Vector3(0f, 130f, 0f), new Vector3(150f, 100f, 0f) };
        lcScript._StarEffect = Prefab("StarEffect");
        lcScript._StarParticle = Prefab("StarParticle");
        GameObject rewards = lcScript.Panel_Rewads = Ui("Panel_Rewards", lc.transform);
        ui._TimerBonus = Label("TimerBonus", rewards.transform);
        ui._TargetBonus = Label("TargetBonus", rewards.transform);
        ui._totalRewardsBonus = Label("TotalBonus", rewards.transform);
        ui._arrowsGainedBonus = Label("ArrowsBonus", rewards.transform);
        // Next, Retry, Home, Share and MoreGames each send their own name as the tag.
        lcScript.Btn_Next = Btn("Next", lc.transform, Tag("Next"), "Next").gameObject;
        lcScript.Btn_Retry = Btn("Retry", lc.transform, Tag("Retry"), "Retry").gameObject;
        lcScript.Btn_Home = Btn("Home", lc.transform, Tag("Home"), "Home").gameObject;
        lcScript.Btn_Share = Btn("Share", lc.transform, Tag("Share"), "Share").gameObject;
        lcScript.Btn_Mg = Btn("MoreGames", lc.transform, Tag("MoreGames"), "More Games").gameObject;
        // The 2X button is the only one here that UIHandler also keeps.
        ui.obj_2XButton = Btn("multiplier", lc.transform, Tag("multiplier"), "2X Reward").gameObject;
        // Free Coins and Like are wired but kept in no field.
        Btn("watch", lc.transform, Tag("watch"), "Free Coins");
        Btn("Like", lc.transform, Tag("Like"), "Like");

        // Level failed.
        GameObject lf = ui._LevelFailedUI = Ui("LevelFailed", canvas, false);
        LevelFail_UI lfScript = lf.AddComponent<LevelFail_UI>();
        lfScript.Panel_LF = Ui("Panel_LF", lf.transform);
        // The title hangs from the pop-up itself, while the message text sits in Panel_LF.
        Label("Title", lf.transform, "Level Failed");
        ui._LfTextDisplay = Label("LFText", lfScript.Panel_LF.transform);
        // These share their names with the level-complete buttons, so the same OnButtonClick tags
        // answer both.
        Btn("Retry", lf.transform, Tag("Retry"), "Retry");
        Btn("Home", lf.transform, Tag("Home"), "Home");
        Btn("watch", lf.transform, Tag("watch"), "Free Coins");

        // Pause with facts and hints, and the sound switch.
        GameObject pause = ui._PauseUI = Popup("PausePanel");
        ui._FactTitle = Label("FactTitle", pause.transform, "Did you know?");
        ui._FactText = Label("FactText", pause.transform);
        ui._HintText = Label("HintText", pause.transform);
        ui._facts = new[]
        {
            "Archery is one of the oldest arts still practised.", "The longbow could be as tall as the archer.",
            "Olympic archers shoot at a target 70 metres away.", "An arrow's feathers are called fletching.",
            "A bow's draw weight is the force needed to pull it back."
        };
        ui._Hints = new[]
        {
            "Pull the slider past the mark to shoot.", "Drag anywhere to aim.", "Follow the arrow to your next bow point.",
            "Fewer arrows give more stars.", "Time left adds to your coins."
        };
        // The hint text starts on the first hint.
        ui._HintText.text = ui._Hints[0];
        Btn("Resume", pause.transform, Tag("Resume"), "Resume");
        Btn("Retry", pause.transform, Tag("Retry"), "Retry");
        Btn("Home", pause.transform, Tag("Home"), "Home");
        // With no caption, the button's only child is the Icon image, and the button's own Image
        // goes to SoundManager as _SoundBtn.
        Button soundBtn = Btn("Sound", pause.transform, Tag("Sound"));
        Img("Icon", soundBtn.transform);
        r.Sound._SoundBtn = soundBtn.GetComponent<Image>();

        ui._ExitLevel = Ask("ExitLevel", "Quit this level?");
        ui._ExitGame = Ask("ExitGame", "Quit the game?");
        // Rate and Share use their own button names, so their clicks send rateyes/rateno and
        // shareyes/shareno instead of Yes/No.
        GameObject rate = ui._RateIt = Ask("RateIt", "Enjoying the game? Rate us!", "rateyes", "Rate", "rateno", "Later");
        // Find returns the pop-up's message label, which Ask makes as a direct child.
        ui.mtRateText = rate.transform.Find("Text").GetComponent<Text>();
        GameObject share = ui._ShareIt = Ask("ShareIt", "Share the game with your friends!", "shareyes", "Share", "shareno", "Later");
        ui.mtShareText = share.transform.Find("Text").GetComponent<Text>();

        // Coin shop.
        GameObject shop = ui._Shop = Popup("Shop");
        ShopPageHandler shopScript = shop.AddComponent<ShopPageHandler>();
        shopScript._Title = Label("Title", shop.transform, "Coin Shop");
        shopScript._RemoveAds = Label("RemoveAds", shop.transform);
        // Six packs, each with its caption text and a reward label.
        shopScript._BuyCost = new Text[6];
        shopScript._rewardsText = new Text[6];
        // The first pack shows 500, and the others take their amounts from StaticVariables.
        int[] packs = { 500, StaticVariables._iShop2, StaticVariables._iShop3, StaticVariables._iShop4, StaticVariables._iShop5, StaticVariables._iShop6 };
        for (int i = 0; i < 6; i++)
        {
            // tag is copied on each pass because a lambda that captured i would see its final
            // value, 6; as it is, Buy1 sends 1 and Buy6 sends 6.
            int tag = i + 1;
            // Only the first pack is captioned Watch; the rest read Buy.
            Button b = Btn("Buy" + tag, shop.transform, () => shopScript.OnBuyClick(tag), i == 0 ? "Watch" : "Buy");
            // The caption is the button's child named Text; the Reward label is a sibling with its
            // own name, so Find does not mix them up.
            shopScript._BuyCost[i] = b.transform.Find("Text").GetComponent<Text>();
            shopScript._rewardsText[i] = Label("Reward", b.transform, "" + packs[i]);
        }
        shopScript._CoinsText = new[] { Label("Coins", shop.transform) };
        Btn("Close", shop.transform, Tag("Close"), "Close");

        // Arrow packs and passes.
        GameObject buyArrows = ui._ArrowPurchase = Popup("ArrowPurchase");
        ArrowPurchaseHandler arrowShop = buyArrows.AddComponent<ArrowPurchaseHandler>();
        // Nine arrow packs with tags 1 to 9, copied on each pass as in the shop.
        arrowShop._CoinValForArrows = new Text[9];
        for (int i = 0; i < 9; i++)
        {
            int tag = i + 1;
            // An empty caption still makes a Text child (only null skips it), so Find finds one
            // here.
            arrowShop._CoinValForArrows[i] = Btn("Pack" + tag, buyArrows.transform, () => arrowShop.OnArrowPurchase(tag), "")
                .transform.Find("Text").GetComponent<Text>();
        }
        arrowShop._ArrowCount = Label("ArrowCount", buyArrows.transform).gameObject;
        arrowShop._CoinCount = Label("CoinCount", buyArrows.transform).gameObject;
        // A second timer, separate from the HUD's.
        arrowShop.TimerForFreeArrows = GameArrowTimer("FreeArrowTimer", buyArrows.transform);
        arrowShop._PlayButton = Btn("Play", buyArrows.transform, Tag("Play"), "Play").gameObject;
        Btn("Close", buyArrows.transform, Tag("Close"), "Close");
        Btn("CoinBuy", buyArrows.transform, Tag("CoinBuy"), "Get Coins");

        // The skip cost is fixed into the text when the scene is built.
        GameObject skip = ui._SkipLevel = Ask("SkipLevel", "Skip this level for " + StaticVariables._iCoinsRequiredForSkip + " coins?");
        ui._SkipCoinCount = Label("SkipCoinCount", skip.transform);
        GameObject extra = ui._ExtraTimePopUp = Ask("ExtraTime", "60 more seconds?");
        ui._ExtraTimeCoinCount = Label("ExtraTimeCoinCount", extra.transform);
        // The named arguments keep the Yes/No names and tags and change only the captions.
        GameObject noArrows = ui._NoArrowsPopUp = Ask("NoArrows", "You are out of arrows!", yesCaption: "Buy Arrows", noCaption: "Give Up");
        Btn("WatchArrow", noArrows.transform, Tag("WatchArrow"), "Watch a video for 5 arrows");
        GameObject missions = ui._MissionsPopUp = Popup("Missions");
        ui._MissionText = Label("MissionText", missions.transform);
        // The missions pop-up sends the Close tag, though its caption reads Play.
        Btn("Close", missions.transform, Tag("Close"), "Play");
        GameObject animals = ui._AnimalIndicatorPopUp = Popup("AnimalIndicator");
        Label("Text", animals.transform, "The red marks on the map show where they are.");
        Btn("Close", animals.transform, Tag("Close"), "OK");
        GameObject shareCard = ui._ShareContent = Ui("ShareContent", canvas, false);
        ShareContentScript card = shareCard.AddComponent<ShareContentScript>();
        card._shareFactText = Label("FactText", shareCard.transform);
        card._shareRewardText = Label("RewardText", shareCard.transform);
        // The share card draws its facts from the same array the pause panel uses.
        card._ShareFact = ui._facts;
        card._ShareBtn = Btn("Share", shareCard.transform, Tag("Share"), "Share").gameObject;
        card._CloseBtn = Btn("Close", shareCard.transform, Tag("Close"), "Close").gameObject;
    }

    /// <summary>A free-arrow pass countdown that hides itself when the pass is over.</summary>
    static GameObject GameArrowTimer(string name, Transform parent)
    {
        // The timer's display is the timer's own object, so hiding it hides the whole countdown.
        GameObject g = Ui(name, parent);
        FreeArrowTimer timer = g.AddComponent<FreeArrowTimer>();
        timer.TimerDisplay = g;
        timer._Timer = Label("Timer", g.transform);
        return g;
    }
}
