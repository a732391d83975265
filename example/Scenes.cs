// The host's scenes: on each load it builds that scene's objects with the game's scripts, the names
// and tags they look up and their references to each other. Every other reference the scripts hold
// gets a blank placeholder named after its field. No art.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZenFulcrum.Track;
using Object = UnityEngine.Object;

public static class Scenes {
  /// <summary>
  /// The assembly holding the game's scripts: Type searches it by name, and Fill leaves fields of
  /// its types alone.
  /// </summary>
  static readonly Assembly Game = typeof(UIController).Assembly;
  /// <summary>
  /// Scripts made by the current Build; Fill runs over them only after the whole scene is
  /// assembled, so references set by hand are kept.
  /// </summary>
  static List<Component> built;
  /// <summary>
  /// Shared by Level and Wire, so the tunnel positions are measured from the camera's starting
  /// place.
  /// </summary>
  static readonly Vector3 BackCameraStart = new Vector3(0, 6, -40);

  /// <summary>A new run: the build list, and "Main Menu" loaded.</summary>
  public static void Start() {
    Engine.Reset();
    // Build indices: 0 is "Main Menu", 1 to 10 are "_Level1" to "_Level10", 11 is "_Door" and 12
    // is "_Door1".
    SceneManager.buildList = new List<string> { "Main Menu" };
    for (int i = 1; i <= 10; i++) SceneManager.buildList.Add("_Level" + i);
    SceneManager.buildList.Add("_Door");
    SceneManager.buildList.Add("_Door1");
    // Removing before adding keeps Build subscribed once, even when Start runs again in the same
    // process.
    SceneManager.sceneLoaded -= Build;
    SceneManager.sceneLoaded += Build;
    // Loading index 0 raises sceneLoaded, so Build makes the menu; the frame after it runs the
    // scripts' first Start and Update.
    Engine.Load(0);
    Engine.Frame();
  }

  public static Type Type(string name) {
    // Matches the simple name only and takes the first in GetTypes order, so two game types that
    // share a name resolve to one of them.
    return Game.GetTypes().FirstOrDefault(t => t.Name == name) ?? throw new ArgumentException("no script " + name);
  }

  static void Build(Scene scene, LoadSceneMode mode) {
    built = new List<Component>();
    // Every scene gets its own EventSystem, which Host.Click needs to select the pressed object.
    Obj("EventSystem", null, typeof(EventSystem));
    // Any scene name other than these three builds the level layout, so all ten levels share one
    // arrangement.
    if (scene.name == "Main Menu") MainMenu();
    else if (scene.name == "_Door") Door();
    else if (scene.name == "_Door1") DoorOut();
    else Level();
    foreach (var script in built) Fill(script);
  }

  static GameObject Obj(string name, string tag = null, params Type[] components) {
    var go = new GameObject(name, components);
    if (tag != null) go.tag = tag;
    return go;
  }

  static T Script<T>(string name, params Type[] components) where T : Component {
    var script = Obj(name, null, components).AddComponent<T>();
    built.Add(script);
    return script;
  }

  static T Child<T>(string name, GameObject parent, string tag = null, params Type[] components) where T : Component {
    var go = Obj(name, tag, components);
    go.transform.parent = parent.transform;
    // GetComponent comes first because T may already be among the given components, for example a
    // Text passed in components, and adding it again would make a second copy.
    return go.GetComponent<T>() ?? go.AddComponent<T>();
  }

  // A blank clip for a sound source: looping (music, engine, brake) or a one-shot of 1 s.
  static void Sound(Component owner, bool loop) {
    var source = owner.GetComponent<AudioSource>();
    // 44100 samples at 44100 Hz on one channel is 1 s of silence; the owner must already carry an
    // AudioSource, or the next line throws.
    source.clip = AudioClip.Create(owner.name, 44100, 1, 44100, false);
    source.loop = loop;
  }

  /// <summary>A blank placeholder for every empty reference of an engine type; an object starts
  /// hidden, as panels and pop-ups do until the scripts show them.</summary>
  static void Fill(Component script) {
    // GetFields does not return private fields declared in base classes, so a private
    // [SerializeField] reference in a base script is not filled.
    foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
      var t = f.FieldType;
      // Only engine object types are filled; fields typed as the game's own scripts stay null
      // unless a builder sets them.
      if (!typeof(Object).IsAssignableFrom(t) || t.Assembly == Game) continue;
      if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
      if ((Object)f.GetValue(script) != null) continue;
      object value;
      if (t == typeof(GameObject)) { var go = Obj(f.Name); go.SetActive(false); value = go; }
      else if (typeof(Component).IsAssignableFrom(t)) value = t == typeof(Transform) ? Obj(f.Name).transform : Obj(f.Name).AddComponent(t);
      else { var o = (Object)Activator.CreateInstance(t, true); o.name = f.Name; value = o; }
      f.SetValue(script, value);
    }
  }

  static void MainMenu() {
    Sound(Script<ButtonSoundManager>("ButtonSoundManager", typeof(AudioSource)), false);
    Script<adMobManager>("adMobManager");
    Script<chart_Ads>("chart_Ads");
    Script<ObvevelUnityAd>("ObvevelUnityAd");
    Obj("Main Camera", "MainCamera", typeof(Camera));
    var ui = Script<UIController>("UIController", typeof(AudioSource));
    Sound(ui, true);
    var shop = Script<TrainShop>("TrainShop");
    var levels = Script<LevelLockUnlock>("LevelLockUnlock");
    ui._trainShopScript = shop;
    shop._uiController = ui;
    levels._uiController = ui;
    // One shared object serves both scripts, so a panel one script shows is the panel the other
    // hides; unlike Fill's placeholders, these start active.
    ui._StorePanel = shop._storepanel = Obj("_StorePanel");
    ui._GaragePanel = shop._garagePanel = Obj("_GaragePanel");
    ui._allTrain = shop._allTrain = Obj("_allTrain");
    ui._totalCoins = shop._totalCoins = Obj("_totalCoins", null, typeof(Text)).GetComponent<Text>();
    ui._levelGridMoveSpeed = ui._GarageCameraMoveSpeed = 0.2f;
    // Nine locks, for levels 2 to 10, so index 0 belongs to level 2.
    for (int level = 2; level <= 10; level++) ui._lockImage.Add(Obj("Lock " + level));
    ui._watchFiveVideoButton = Obj("Watch Five Video Button");
    Child<Text>("Watch Five Video Text", ui._watchFiveVideoButton, null, typeof(Text));
    // Tagged as well as named, so scripts can reach it either way.
    Obj("profile_name", "profile_name", typeof(Text));
    Obj("profile_pic", "profile_pic", typeof(Image));
    shop._train2Price = 2000;
    shop._train3Price = 4000;
    shop._train4Price = 6000;
    shop._train5Price = 8000;
    shop._train6Price = 10000;
    Script<StartPromp>("StartPromp").splashScreen = Obj("splashScreen");
    Script<SpecialOffer>("SpecialOffer").offersheet = Obj("offersheet");
    Script<GotPoint_sheet>("GotPoint_sheet");
  }

  // Each passenger's tween sits on the passenger and ends at the x that the door script waits for.
  static GameObject Passenger(string name, float x, out TweenPosition tween) {
    var go = Obj(name, null, typeof(Animator));
    tween = go.AddComponent<TweenPosition>();
    // Each passenger starts 3 m to the right of its stop: for x = -10.47, from is (-7.47, 0, 0)
    // and to is (-10.47, 0, 0), walked in 3 s.
    tween.from = new Vector3(x + 3, 0, 0);
    tween.to = new Vector3(x, 0, 0);
    tween.duration = 3;
    // The object is placed on the tween's start, so it stands there before the tween plays.
    go.transform.localPosition = tween.from;
    return go;
  }

  static void Door() {
    var door = Script<Dooropen>("Dooropen");
    door.Open_DoorButton = Obj("Open_DoorButton", null, typeof(Image));
    door.Close_DoorButton = Obj("Close_DoorButton", null, typeof(Image));
    door._pauseSoundButton = Obj("_pauseSoundButton", null, typeof(RectTransform));
    door.manwalk = Passenger("manwalk", -10.47f, out door.tweenManwalk);
    door.womenwalk2 = Passenger("womenwalk2", -10.63f, out door.tweenwomenwalk2);
    door.womenwalk3 = Passenger("womenwalk3", -10.488f, out door.tweenwomenwalk3);
    door.womenwalk4 = Passenger("womenwalk4", -10.81f, out door.tweenwomenwalk);
    door.womenwalk5 = Passenger("womenwalk5", -9.94f, out door.tweenwomenwalk5);
    door.womenwalk6 = Passenger("womenwalk6", -10.4f, out door.tweenwomenwalk6);
  }

  static void DoorOut() {
    var door = Script<DoorOut>("DoorOut");
    door.Open_DoorButton = Obj("Open_DoorButton", null, typeof(Image));
    door.Close_DoorButton = Obj("Close_DoorButton", null, typeof(Image));
    door.WalkingPass1_2 = Passenger("WalkingPass1_2", -17.23f, out door.PassWalk1_2);
    door.WalkingPass2_2 = Passenger("WalkingPass2_2", -16.22f, out door.PassWalk2_2);
    door.WalkingPass3_2 = Passenger("WalkingPass3_2", -16.24f, out door.PassWalk3_2);
    door.WalkingPass4_2 = Passenger("WalkingPass4_2", -17.58f, out door.PassWalk4_2);
    door.WalkingPass5 = Passenger("WalkingPass5", -16.24f, out door.PassWalk5);
    door.WalkingPass6 = Passenger("WalkingPass6", -16.24f, out door.PassWalk6);
  }

  static void Level() {
    var ui = Script<UIManagerGamePlay>("UI Manager GamePlay");
    // The sprites run from "Count Down 9" at index 0 down to "Count Down 1" at index 8.
    for (int i = 0; i < 9; i++) ui._countDownImage.Add(new Sprite { name = "Count Down " + (9 - i) });
    ui._pauseSoundButton = Obj("_pauseSoundButton", null, typeof(RectTransform));
    ui._nextButton = Obj("_nextButton");

    // Track 1 starts behind the last coach; each track is 60 m long and leads to the next.
    var tracks = Obj("Player Tracks");
    Track previous = null;
    for (int i = 1; i <= 3; i++) {
      var track = Child<Track>("Track " + i, tracks);
      // z = 60 × i − 90 puts Track 1 at −30, Track 2 at 30 and Track 3 at 90.
      track.transform.localPosition = new Vector3(0, 0, 60 * i - 90);
      // Chains Track 1 to 2 and Track 2 to 3; Track 3 gets no NextTrack here, so where it leads is
      // left to the junction at run time.
      if (previous != null) previous.NextTrack = track;
      previous = track;
    }
    var speed = Script<MySpeedController>("MySpeedController");
    var slider = Obj("Speed Slider", null, typeof(Slider)).GetComponent<Slider>();
    speed._AllPlayerTracks = tracks;
    speed._mySlider = ui._speedSlider = slider;
    speed._uiManagergamePlay = ui;
    // The listener ignores the slider's value argument and only calls SliderValueChanged.
    slider.onValueChanged.AddListener(value => speed.SliderValueChanged());
    var powerBreak = Script<PowerBreak>("PowerBreak", typeof(AudioSource));
    Sound(powerBreak, true);
    powerBreak._mySpeedControl = speed;
    powerBreak._sli = slider;
    ui._powerBreak = powerBreak;

    var prefabs = Script<LoadPrefabs>("LoadPrefabs");
    // Ten blank level prefabs, kept out of the scene until cloned.
    for (int i = 1; i <= 10; i++) prefabs._level.Add(Engine.Prefab(new GameObject("Level " + i)));
    var generator = Script<TrainGenerator>("TrainGenerator");
    // Six trains, numbered 1 to 6; Train turns each into a prefab.
    for (int i = 1; i <= 6; i++) generator._TrainPrefab.Add(Train(i));

    Obj("float_xp_value", "float_xp_value", typeof(Text), typeof(TweenPosition));
    Obj("speed_limit_value", "speed_limit_value", typeof(Text));
    Sound(Script<FailPointSound>("FailSoundPoint", typeof(AudioSource)), false);
    // Component.tag sets the tag on the script's object.
    Script<LevelComplete>("complete_point", typeof(BoxCollider)).tag = "complete_point";
    Script<TrainReverse>("Train Reverser");
    Script<TrainSwitch>("TrainSwitch");

    var board = Script<SpeedManager>("SpeedBoard", typeof(BoxCollider));
    Child<TextMesh>("SpeedBoardLimit", board.gameObject).text = "40";
    // Two road crossings, each an entry and an exit point; one horn for both.
    foreach (var crossing in new[] { "", "2" }) {
      // Makes RoadEntry, RoadExit, RoadEntry2 and RoadExit2.
      Script<RoadCrossEntryPoint>("RoadEntry" + crossing, typeof(BoxCollider));
      Script<RoadExitPoint>("RoadExit" + crossing, typeof(BoxCollider));
    }
    Sound(Script<PlayHorn>("Horn", typeof(AudioSource)), false);
    var sub = Script<SubStation>("SubStation", typeof(BoxCollider));
    sub._subStation_stopper = Script<SubStationStopperDestroy>("SubStationStopper", typeof(BoxCollider)).gameObject;

    var aiTrack = Obj("AITrack", null, typeof(Track)).GetComponent<Track>();
    var aiTrain = Obj("AITrain", "ai_train");
    // The AI engine runs on its own track, apart from the player's chain, under a root tagged
    // ai_train.
    Child<TrackCart>("AIEngine", aiTrain, "ai_engine", typeof(Rigidbody), typeof(BoxCollider)).CurrentTrack = aiTrack;
    // FailPoint is parented to the AI train, so it moves with it.
    Script<LevelFailed>("FailPoint", typeof(BoxCollider)).transform.parent = aiTrain.transform;
    var aiStart = Script<AITrainStartPoint>("AIStartPoint", typeof(BoxCollider));
    aiStart.aiTrainTrack = aiTrack;
    aiStart.signal = Obj("Signal", null, typeof(MeshRenderer));
    aiStart._AITrainSpeed = 10;
    Sound(Script<AISoundPlayPoint>("AISoundPoint", typeof(AudioSource), typeof(BoxCollider)), false);

    var junction = Script<DefinedSwitchTrack>("Junction", typeof(BoxCollider));
    // Child 2 is Track 3, because the three player tracks were the first children made; the
    // branches added below come after it.
    junction._currentTrack = tracks.transform.GetChild(2).GetComponent<Track>();
    junction._leftTrack = Branch("Left Track", tracks, -10);
    junction._rightTrack = Branch("Right Track", tracks, 10);
    junction._turningSignal = Obj("Turning Signal", null, typeof(MeshRenderer));

    // The back camera (behind and above the train) and the interior view are on at the start.
    Obj("Main Camera", "MainCamera", typeof(Camera));
    foreach (var tag in new[] { "back_cam", "interiorview_cam", "driver_cam", "orbit_cam", "driverinside_cam" })
      Obj(tag, tag, typeof(Camera)).GetComponent<Camera>().enabled = tag == "back_cam" || tag == "interiorview_cam";
    // Found by tag among the cameras just made.
    GameObject.FindWithTag("back_cam").transform.localPosition = BackCameraStart;
    Script<CameraSwitch>("CameraSwitch");
    Sound(Script<StationAnnoucementSound>("StationAnnouncement", typeof(AudioSource)), false);
  }

  // A junction branch under the player tracks, starting where Track 3 ends, turned by `angle`.
  static Track Branch(string name, GameObject tracks, float angle) {
    var branch = Child<Track>(name, tracks);
    branch.transform.localPosition = new Vector3(0, 0, 150);
    // The branches turn 10° either way about the vertical axis.
    branch.transform.localRotation = Quaternion.Euler(0, angle, 0);
    return branch;
  }

  // Root tagged my_train: engine, coach and last coach, each a cart on the player's tracks.
  static GameObject Train(int train) {
    var root = Obj("MyTrain", "my_train");
    string[] tags = { "player_engine", "player_coach", "player_last_coach" };
    for (int i = 0; i < 3; i++) {
      // Cars sit at z = 0, −12 and −24 under the root: engine, coach and last coach in that order.
      var car = Child<TrackCart>("Train " + train + " " + tags[i], root, tags[i], typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource));
      car.transform.localPosition = new Vector3(0, 0, -12 * i);
      // Only the engine gets a looping sound and a MyTrainSound; that script is not in built, so
      // it is filled here.
      if (i == 0) { Sound(car, true); Fill(car.gameObject.AddComponent<MyTrainSound>()); }
    }
    return Engine.Prefab(root);
  }

  /// <summary>References for a script put on a new object with `add`.</summary>
  public static void Wire(Component script) {
    // These lookups expect a level scene; in the menu there is no MySpeedController or player
    // engine, so the cases that use them throw and Host.Run reports the failed add.
    var speed = Object.FindObjectOfType<MySpeedController>();
    var engine = GameObject.FindWithTag("player_engine");
    var backCamera = GameObject.FindWithTag("back_cam")?.GetComponent<Camera>();
    switch (script) {
      case ControllSpeed control:
        control._allTrack.AddRange(speed._allTrack);
        control._allTrackCart.AddRange(speed._allTrackCart);
        control._mySlider = speed._mySlider;
        break;
      case CartFreezer freezer:
        // The first cart is left free and the others are frozen, with the second player track as
        // the point that releases them.
        freezer.unlockCar = speed._allTrackCart[0];
        freezer.cartsToFreeze = speed._allTrackCart.Skip(1).ToArray();
        freezer.unlockPoint = speed._allTrack[1];
        break;
      case CompleteCameraController follow: follow.player = engine; break;
      case MyCameraOrbit orbit: orbit.target = engine.transform; break;
      case NewOrbit orbit: orbit.target = engine.transform; orbit.pinchSpeed = 1; break;
      case CameraPositionChangeForTunnelEntry entry:
        entry.backCamera = backCamera;
        // 4 m below the back camera's start, at (0, 2, −40); the exit puts it back at the start.
        entry._ChangePosition = BackCameraStart + new Vector3(0, -4, 0);
        break;
      case CameraPositionChangeExitTunnel exit:
        exit.backCamera = backCamera;
        exit._ChangePosition = BackCameraStart;
        break;
    }
    // Runs after the wiring, so only references still empty get placeholders.
    Fill(script);
  }
}
