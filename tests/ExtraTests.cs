/*
 * Tests scripts attached by add to named objects in a level, driving them with touch, mouse,
 * slider, trigger and click commands. Each test checks transforms, rigidbodies, audio sources,
 * prefs and private fields after every step. Added returns the transform of an active object, and
 * Engine0 returns the object tagged player_engine. Command order matters, because a script only
 * reacts to the input given after it is added.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using ZenFulcrum.Track;

// The scripts that no scene holds, put on a new object with `add`, and the sounds.
public class ExtraTests : Play {
  static Transform Added(string name) { return Active(name).transform; }
  static GameObject Engine0 { get { return GameObject.FindWithTag("player_engine"); } }

  [Fact]
  public void TouchOrbitTurnsOnlyWhileOrbitIsOn() {
    Level(1);
    Do("add OrbitCam MyCameraOrbit", "click CameraSwitch.MyMoreCameraSwitch", "click CameraSwitch.MyMoreCameraSwitch", "touch 10 0");
    // Two switch clicks leave _OrbitOn false, since CameraSwitchKeepsOneCameraOn expects it only
    // after the third, so this drag must leave the yaw at 0. The third argument of Assert.Equal is
    // the number of decimal places.
    Assert.Equal(0, Added("OrbitCam").eulerAngles.y, 3);
    Do("click CameraSwitch.MyMoreCameraSwitch", "touch 10 0");
    Assert.Equal(10, Added("OrbitCam").eulerAngles.y, 3);
    // The camera sits at the offset (0, 1, -10) turned by its 10-degree yaw, which puts it about
    // (-1.74, 1, -9.85) from the engine.
    Assert.Equal(Engine0.transform.position + Quaternion.Euler(0, 10, 0) * new Vector3(0, 1, -10), Added("OrbitCam").position);
    // Pitched up, finger lifted: the next drag goes on from -10, not from the upper limit.
    Do("touch 0 10", "wait 0.1", "touch 10 0");
    // eulerAngles reads from 0 to 360, so the expected pitch of -10 shows as 350.
    Assert.Equal(350, Added("OrbitCam").eulerAngles.x, 3);
  }

  [Fact]
  public void OrbitAndPinchCamera() {
    Level(1);
    Do("add PinchCam NewOrbit", "touch 10 0");
    // The same 10-unit drag that turned MyCameraOrbit by 10 degrees is expected to turn NewOrbit
    // by 50.
    Assert.Equal(50, Added("PinchCam").eulerAngles.y, 3);
    var orbit = Added("PinchCam").GetComponent<NewOrbit>();
    // The two-finger input is expected to set the distance to 22. The two larger inputs below
    // should bring it down to minDistance and no further.
    Do("touch 10 0 -10 0");
    Assert.Equal(22, orbit.distance, 3);
    Do("touch 150 0 50 0", "touch 150 0 50 0");
    Assert.Equal(orbit.minDistance, orbit.distance, 3);
  }

  [Fact]
  public void MouseCameraTurnsWithTheLeftButton() {
    Level(1);
    Do("add MouseCam OrbitCameraOnSwipe", "mouse 0 128 0");
    // Button 0 is expected to spin the body about y. Button 1 below should move it along positive
    // x with no vertical velocity.
    Assert.NotEqual(0, Added("MouseCam").GetComponent<Rigidbody>().angularVelocity.y);
    Assert.NotEqual(0, Added("MouseCam").eulerAngles.y);
    Do("add PanCam OrbitCameraOnSwipe", "mouse 1 128 0");
    Assert.True(Added("PanCam").GetComponent<Rigidbody>().velocity.x > 0);
    Assert.Equal(0, Added("PanCam").GetComponent<Rigidbody>().velocity.y, 3);
  }

  [Fact]
  public void FollowCameraKeepsItsOffset() {
    Level(1);
    Do("add FollowCam CompleteCameraController", "slide MySpeedController._mySlider 5", "wait 5");
    Assert.True(Engine0.transform.position.z > 1);
    // Exact equality with the engine means the kept offset is zero here. The z check makes sure
    // the engine has really moved first.
    Assert.Equal(Engine0.transform.position, Added("FollowCam").position);
  }

  [Fact]
  public void TunnelCamerasEaseTheBackCamera() {
    Level(1);
    float start = Added("back_cam").localPosition.y;
    Do("add TunnelEntry CameraPositionChangeForTunnelEntry", "trigger TunnelEntry enter player_engine", "wait 1");
    float y = Added("back_cam").localPosition.y;
    // Within a second of the entry trigger, the back camera should drop by 1 to 3.5 from its
    // start. The exit trigger then clears Entrychange and raises the camera by at least 1, without
    // going past the start.
    Assert.InRange(y, start - 3.5f, start - 1);
    Do("add TunnelExit CameraPositionChangeExitTunnel", "trigger TunnelExit enter player_engine", "wait 1");
    Assert.False(CameraPositionChangeForTunnelEntry.Entrychange);
    Assert.InRange(Added("back_cam").localPosition.y, y + 1, start);
  }

  [Fact]
  public void RotationBoundClampsTiltAndFollowsTurn() {
    Level(1);
    Do("add orbit_cam NewOrbit", "touch 0 -5", "add orbit_cam RotationBoundInY", "touch 10 0");
    // RotationBoundInY is added after the first drag, so it must bring that tilt back to the
    // 8-degree bound: 8 in one direction, and 352 (that is, -8) in the other. The yaw still
    // follows the second drag to 50.
    Assert.Equal(8, Added("orbit_cam").localEulerAngles.x, 2);
    Assert.Equal(50, Added("orbit_cam").localEulerAngles.y, 2);
    Do("add driver_cam NewOrbit", "touch 0 5", "add driver_cam RotationBoundInY", "touch 10 0");
    Assert.Equal(352, Added("driver_cam").localEulerAngles.x, 2);
  }

  [Fact]
  public void SoundsPlayOnlyWithSoundOn() {
    Level(1);
    Assert.True(Active("StationAnnouncement").GetComponent<AudioSource>().isPlaying);
    Do("slide MySpeedController._mySlider 10", "wait 11");
    var train = Engine0.GetComponent<MyTrainSound>();
    Assert.Same(train._audioClip12, Engine0.GetComponent<AudioSource>().clip);
    Do("trigger AISoundPoint enter ai_engine");
    Assert.True(Active("AISoundPoint").GetComponent<AudioSource>().isPlaying);
    var horn = Active("Horn").GetComponent<AudioSource>();
    Do("click PlayHorn.PlayRailwayHorn");
    Assert.True(horn.isPlaying);
    Do("wait 2");
    Assert.False(horn.isPlaying);
    Do("click PlayHorn.PlayRailwayHorn");
    Assert.True(horn.isPlaying);
    // PauseSoundButton sets SOUND to OFF, as PauseAndFailButtons checks, while its own click sound
    // still plays. That pref outlasts the Level(1) call below, so the announcement and the AI
    // sound point are expected to stay silent.
    Do("click UIManagerGamePlay.PauseSoundButton");
    Assert.True(ButtonSoundManager._buttonSoundMannager.GetComponent<AudioSource>().isPlaying);
    Level(1);
    Assert.False(Active("StationAnnouncement").GetComponent<AudioSource>().isPlaying);
    Do("trigger AISoundPoint enter ai_engine");
    Assert.False(Active("AISoundPoint").GetComponent<AudioSource>().isPlaying);
  }

  [Fact]
  public void HitByTrainReloadAndLoadingBar() {
    Level(3);
    Do("wait 2", "add Barrier HitDetectByTrain", "hit Barrier player_engine", "wait 0.1");
    Assert.Equal("_Level3", Scene());
    // The Barrier is gone, and timeSinceLevelLoad is under 1 even though 2 seconds ran before the
    // hit, which shows that _Level3 was loaded again.
    Assert.Null(Active("Barrier"));
    Assert.True(Time.timeSinceLevelLoad < 1);
    Do("add Reloader Reload", "click Reload.ReloadScene", "wait 0.1");
    Assert.Null(Active("Reloader"));
    // Build index 0 is Main Menu, which is reached within 0.5 seconds after the loading screen
    // appears.
    Do("add Loader LoadingBarScript", "click LoadingBarScript.LoadLevel 0");
    Assert.NotNull(Active("_loadingScreen"));
    Do("wait 0.5");
    Assert.Equal("Main Menu", Scene());
  }

  [Fact]
  public void LevelPrefabsCycleAndTheLevelButtonLoadsTheSelected() {
    Level(2);
    Do("prefs LEVEL_NO=8", "click LoadPrefabs.LoadLevel", "wait 0.1");
    // LEVEL_NO counts from 0 while prefab names count from 1: 8 steps to 9 and shows Level 10, and
    // 9 wraps to 0 and shows Level 1. SELECTED_LEVEL 9 below shows Level 9, so that pref counts
    // from 1.
    Assert.Equal(9, PlayerPrefs.GetInt("LEVEL_NO"));
    Assert.NotNull(Active("Level 10(Clone)"));
    Assert.Null(Active("Level 2(Clone)"));
    Do("click LoadPrefabs.LoadLevel", "wait 0.1");
    Assert.Equal(0, PlayerPrefs.GetInt("LEVEL_NO"));
    Assert.NotNull(Active("Level 1(Clone)"));
    Do("click LoadPrefabs.LoadLevel1", "wait 0.1");
    Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_NO"));
    Assert.Equal("_Level2", Scene());
    Do("prefs LEVEL_NO=9", "click LoadPrefabs.LoadLevel1", "wait 0.1");
    Assert.Equal(0, PlayerPrefs.GetInt("LEVEL_NO"));
    Do("prefs SELECTED_LEVEL=9", "click LoadPrefabs.LoadAllLevel", "wait 0.1");
    Assert.NotNull(Active("Level 9(Clone)"));
    Assert.Null(Active("Level 2(Clone)"));
  }

  [Fact]
  public void ControllSpeedPushesTowardTheSlider() {
    Level(1);
    Do("add Control ControllSpeed", "slide MySpeedController._mySlider 10", "wait 0.5");
    var control = Active("Control").GetComponent<ControllSpeed>();
    Assert.True(Engine0.GetComponent<Rigidbody>().velocity.z > 1);
    Assert.StartsWith("Velo : ", control._SpeedText.text);
    Assert.StartsWith("Force : ", control._ForceText.text);
    // Held at the slider: each push starts small again, so the speed does not run away.
    Do("wait 10");
    for (int i = 0; i < 10; i++) {
      Do("wait 0.3");
      // Ten samples taken 0.3 seconds apart must each keep the speed between 9 and 11, around the
      // slider's 10.
      Assert.InRange(Engine0.GetComponent<Rigidbody>().velocity.magnitude, 9, 11);
    }
    float target = control._allTrack[0].acceleration.targetSpeed;
    Do("click ControllSpeed.SpeedManage");
    Assert.True(control._allTrack[0].acceleration.targetSpeed > target);
    Do("click ControllSpeed.SpeedManage1");
    // SpeedManage1 is expected to set the second cart's speed to about 5, compared to one decimal
    // place.
    Assert.Equal(5, control._allTrackCart[1].GetComponent<Rigidbody>().velocity.magnitude, 1);
  }

  [Fact]
  public void CartFreezerFpsAndPortal() {
    Level(1);
    Do("add Freezer CartFreezer", "slide MySpeedController._mySlider 10", "wait 5");
    var freezer = Active("Freezer").GetComponent<CartFreezer>();
    Assert.NotSame(freezer.unlockPoint, freezer.unlockCar.CurrentTrack);
    // The carts stay kinematic until unlockCar's current track is unlockPoint. After that, they
    // must all be released and the freezer disabled.
    Assert.True(freezer.cartsToFreeze.All(c => c.GetComponent<Rigidbody>().isKinematic));
    Do("wait 6");
    Assert.Same(freezer.unlockPoint, freezer.unlockCar.CurrentTrack);
    Assert.True(freezer.cartsToFreeze.All(c => !c.GetComponent<Rigidbody>().isKinematic));
    Assert.False(freezer.enabled);
    Do("add Counter FPS", "wait 2.5");
    Assert.InRange(Active("Counter").GetComponent<FPS>().lastFPS, 58, 62);
    Do("add driver_cam PortalEffect", "add back_cam PortalEffect", "wait 0.1");
    // portalMaterial is private, so it is read by reflection. It is expected to be null on
    // driver_cam and set on back_cam.
    var material = typeof(PortalEffect).GetField("portalMaterial", BindingFlags.Instance | BindingFlags.NonPublic);
    Assert.Null(material.GetValue(Added("driver_cam").GetComponent<PortalEffect>()));
    Assert.NotNull(material.GetValue(Added("back_cam").GetComponent<PortalEffect>()));
    NoErrors();
  }
}
