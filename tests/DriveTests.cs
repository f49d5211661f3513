/*
 * Drives the game through scripted steps passed to Do, then checks the scene objects, components,
 * static flags and saved preferences that result. The steps are menu and car button names, slider
 * and field assignments, waits, moves and touches. Each test enters a driving scene through a mode
 * button, sometimes followed by a level button such as 1.Bas. Get, Find, Shown and At look objects
 * up by name, and the text Do returns is searched for audio, ad and interstitial messages. Parking
 * tests read and write keys like p_0, so the expected star counts depend on the earlier steps
 * within the same test.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DriveTests : GameTest
{
    /// <summary>
    /// Expression-bodied, so Get runs on every access and the controller read is the one found at
    /// the moment of each assert.
    /// </summary>
    static VehicleController Vehicle => Get<VehicleController>("car");

    /// <summary>
    /// Each row gives the mode button, the level step, the expected camera far clip, the one
    /// manager that must be active and an object that must be shown.
    /// </summary>
    [Theory]
    [InlineData("Checkpoint", "2.Bas", 174f, "gameManager_cp", "map_0(Clone)")]
    [InlineData("Career", "1.Bas", 186f, "gameManager_career", "map_1(Clone)")]
    [InlineData("Parking", "1.Bas", 186f, "gameManager_park", "map_park(Clone)")]
    [InlineData("Free", "wait 0", 198f, "gameManager_free", "car")]
    [InlineData("Drift_Mode", "wait 0", 498f, "gameManager_Drift", "Drift_Map(Clone)")]
    [InlineData("Stunt_Mode", "wait 0", 498f, "gameManager_Stunt", "Stunt_Map(Clone)")]
    public void DriveSceneIsSetUpForTheMode(string mode, string level, float farClip, string manager, string map)
    {
        // Modes that go straight into driving use wait 0 in the level slot, so every row has the
        // same shape.
        Do("Menu." + mode, level);
        Assert.Equal(farClip, Get<Camera>("cam").farClipPlane);
        // Exactly one manager may be active: a listed name must be shown only when it equals the
        // row's manager, so for Parking only gameManager_park passes.
        foreach (string m in new[] { "gameManager_cp", "gameManager_career", "gameManager_park", "gameManager_free", "gameManager_Drift", "gameManager_Stunt" })
            Assert.Equal(m == manager, Shown(m));
        Assert.True(Shown(map));
        // Only free mode shows exactly one of map_0 and map_1 with the car beyond z 100; for every
        // other mode at least one of those conditions must fail.
        Assert.Equal(mode == "Free", Shown("map_0(Clone)") != Shown("map_1(Clone)") && Find("car").transform.position.z > 100);
        Assert.Equal(mode == "Stunt_Mode", Shown("VehicleRespawn"));
        // spawner is shown only for Checkpoint, Career and Free.
        Assert.Equal(mode == "Checkpoint" || mode == "Career" || mode == "Free", Shown("spawner"));
    }

    [Fact]
    public void GarageTuningIsAppliedToTheCar()
    {
        // Each slider or field value is assigned before its handler is called, and all garage
        // choices are made before Menu.Free loads the car.
        Do("Menu.J_2", "Menu.S_1", "Menu.D_3", "Menu.Dt_4", "Menu.R_3", "Menu.Cam_2", "slid_right = 0.1", "Menu.Slider_Right",
            "slid_camberFront = 5", "Menu.Slider_CamberFront", "plakaField = AB 123", "Menu.PlakaField", "Menu.Free");
        // A rim choice swaps the whole set: j_2_0 and j_2_3 appear and the default j_0_0 goes,
        // while spoiler, decal and detail follow the same index naming.
        Assert.True(Shown("j_2_0") && Shown("j_2_3") && !Shown("j_0_0") && Shown("spoyler_1") && !Shown("spoyler_0"));
        Assert.True(Shown("decal_3") && Shown("detail_4") && !Shown("detail_0"));
        Modifiye car = Get<Modifiye>("car");
        // Color32 is cast to Color so both sides compare as float colours; the glass colour keeps
        // an alpha of 80 out of 255.
        Assert.Equal((Color)new Color32(0, 200, 0, 255), car.mat.GetColor("_DiffuseColor"));
        Assert.Equal((Color)new Color32(0, 0, 0, 80), car.mat3.GetColor("_Color"));
        // Only slid_right was moved, to 0.1, so wheelCol_3 takes that value while wheelCol_0 reads
        // 0.15.
        Assert.Equal(0.1f, Get<WheelCollider>("wheelCol_3").suspensionDistance);
        Assert.Equal(0.15f, Get<WheelCollider>("wheelCol_0").suspensionDistance);
        // A front camber of 5 tilts the two front colliders in opposite directions, -5 on
        // wheelCol_0 and 5 on wheelCol_1.
        Assert.Equal(-5, Find("wheelCol_0").transform.localEulerAngles.z);
        Assert.Equal(5, Find("wheelCol_1").transform.localEulerAngles.z);
        Assert.Equal("AB 123", Get<TextMesh>("plaka2").text);
    }

    [Fact]
    public void PedalsHandbrakeAndGearReachTheVehicle()
    {
        // Input state carries across Do calls: the first Gaz sets throttleInput to 1, and the
        // checks that follow depend on the order of presses.
        Do("Menu.Free", "car.Gaz");
        Assert.Equal(1, Vehicle.throttleInput);
        // After Gaz_Cek and Vites_D the same Gaz press moves brakeInput to 1 and leaves throttle
        // at 0, and the icon shown changes to vites_r.
        Do("car.Gaz_Cek", "car.Vites_D", "car.Gaz");
        Assert.Equal(0, Vehicle.throttleInput);
        Assert.Equal(1, Vehicle.brakeInput);
        Assert.True(Shown("vites_r") && !Shown("vites_d"));
        // The short wait gives the per-frame state time to follow Fren before the stop light and
        // vites_d icon are checked.
        Do("car.Gaz_Cek", "car.Vites_R", "car.Fren", "wait 0.05");
        Assert.Equal(1, Vehicle.brakeInput);
        Assert.True(Shown("stop") && Shown("vites_d"));
        // With Fren released and El_Fren pressed, only handbrakeInput is 1 and stop goes dark, so
        // stop follows brakeInput and not the handbrake.
        Do("car.Fren_Cek", "car.El_Fren", "wait 0.05");
        Assert.Equal(0, Vehicle.brakeInput);
        Assert.Equal(1, Vehicle.handbrakeInput);
        Assert.False(Shown("stop"));
    }

    /// <summary>
    /// Each chosen layout must leave exactly one of the four steering controls visible.
    /// </summary>
    [Theory]
    [InlineData("SteeringLeft", "steer_left")]
    [InlineData("SteeringRight", "steer_right")]
    [InlineData("Ok", "ok")]
    [InlineData("Tilt", "tilt")]
    public void ControlLayoutShowsTheChosenSteering(string choice, string shown)
    {
        Do("Menu." + choice, "Menu.Free");
        foreach (string control in new[] { "steer_left", "steer_right", "ok", "tilt" })
            Assert.Equal(control == shown, Shown(control));
    }

    [Fact]
    public void AssistsSwitchOnAndOff()
    {
        // The three on buttons together must raise all four vehicle flags, and the three off
        // buttons must clear every one of them.
        Do("Menu.Free", "car.TCSon", "car.ABSon", "car.ESPon");
        Assert.True(Vehicle.tractionControl && Vehicle.brakeAssist && Vehicle.steeringLimit && Vehicle.steeringAssist);
        Do("car.TCSoff", "car.ABSoff", "car.ESPoff");
        Assert.False(Vehicle.tractionControl || Vehicle.brakeAssist || Vehicle.steeringLimit || Vehicle.steeringAssist);
    }

    [Fact]
    public void HornSoundsAndSignalsBlink()
    {
        // Horn and signal sounds are checked through the audio lines in the text Do returns.
        Assert.Contains("Audio: Horn plays horn once", Do("Menu.Free", "car.CarHorn"));
        Assert.Contains("Audio: signalSource plays", Do("car.SignalRight"));
        Assert.True(Shown("rightSignal") && Shown("signalRightImg"));
        // Blink timing: rightSignal is lit at once, hidden by 0.45 s and lit again by 0.85 s in
        // total.
        Do("wait 0.45");
        Assert.False(Shown("rightSignal"));
        Do("wait 0.4");
        Assert.True(Shown("rightSignal"));
        // SignalAll lights both sides and replaces signalRightImg with signalAllImg; a second
        // press stops both lights within a second.
        Do("car.SignalAll");
        Assert.True(Shown("rightSignal") && Shown("leftSignal") && Shown("signalAllImg") && !Shown("signalRightImg"));
        Do("car.SignalAll", "wait 1");
        Assert.False(Shown("rightSignal") || Shown("leftSignal"));
    }

    [Fact]
    public void PauseFreezesAndEveryWayOutResumes()
    {
        // Pause sets timeScale to 0 and pauses audio. Continue, TogglePause and each exit button
        // are checked, because timeScale is global and a scene left at 0 would stay frozen.
        Do("Menu.Free", "car.Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause && Shown("pauseObje") && !Shown("control"));
        Do("car.Continue");
        Assert.Equal(1, Time.timeScale);
        Assert.True(!AudioListener.pause && !Shown("pauseObje") && Shown("control"));
        Do("car.TogglePause");
        Assert.Equal(0, Time.timeScale);
        Do("car.Restart_Pause");
        // Restart_Pause reloads scene 4 with time running again.
        Assert.Equal((4, 1f), (Scene, Time.timeScale));
        Do("car.Pause", "car.Garaj_Pause");
        Assert.Equal((0, 1f), (Scene, Time.timeScale));
        // Free mode is entered again because Garaj_Pause has already gone to scene 0.
        Do("Menu.Free", "car.Pause", "car.Ana_Menu_Pause");
        Assert.Equal((0, 1f), (Scene, Time.timeScale));
    }

    [Fact]
    public void ParkedCarEarnsStarsAndTheGameGoesOn()
    {
        // After one second the timer fill reads between 0.98 and 0.99, which fits a level time of
        // about 60 s, since 1 - 1/60 ≈ 0.983.
        Do("Menu.Parking", "1.Bas", "wait 1");
        Assert.InRange(Get<Image>("time").fillAmount, 0.98f, 0.99f);
        // Moving the car 20 along z finishes level one with stars_2 and saves 3 under p_0.
        Do("move car 0 0 20");
        Assert.True(Shown("Levelfinish") && Shown("stars_2") && !Shown("control"));
        Assert.Equal(3, PlayerPrefs.GetInt("p_0"));
        // NextLevel raises the park index from 0 to 1 and shows park_1.
        Do("gameManager_park.NextLevel");
        Assert.Equal(1, Level_Park.selectedLeveL_park);
        Assert.True(Shown("park_1(Clone)") && !Shown("Levelfinish"));
        Do("gameManager_park.Restart");
        Assert.True(Shown("park_1(Clone)"));
        // LevelSelect returns to scene 2, and Menu from there returns to scene 0.
        Do("gameManager_park.LevelSelect");
        Assert.Equal(2, Scene);
        Do("1.Bas", "gameManager_park.Menu");
        Assert.Equal(0, Scene);
        // A slow second run earns only stars_0, yet p_0 stays 3, so the worse result does not
        // replace the saved better one.
        Do("Menu.Parking", "1.Bas", "wait 55", "move car 0 0 20");
        Assert.True(Shown("stars_0"));
        Assert.Equal(3, PlayerPrefs.GetInt("p_0"));
    }

    /// <summary>
    /// Star thresholds by elapsed time: 39.5 s gives stars_2 and 3, 40.5 s gives stars_1 and 2, and
    /// 54.5 s gives stars_0 and 1.
    /// </summary>
    [Theory]
    [InlineData("39.5", "stars_2", 3)]
    [InlineData("40.5", "stars_1", 2)]
    [InlineData("54.5", "stars_0", 1)]
    public void StarsFollowTheTimeLeft(string drive, string star, int count)
    {
        Do("Menu.Parking", "1.Bas", "wait " + drive, "move car 0 0 20");
        Assert.True(Shown(star));
        Assert.Equal(count, PlayerPrefs.GetInt("p_0"));
    }

    [Fact]
    public void MovingCarIsNotYetParked()
    {
        // The finish needs the car at rest: moving at 1 along z at the finish spot shows no
        // Levelfinish, and once velocity is zeroed a short wait is enough.
        Do("Menu.Parking", "1.Bas");
        Get<Rigidbody>("car").velocity = new Vector3(0, 0, 1);
        Do("move car 0.5 0 20.5");
        Assert.False(Shown("Levelfinish"));
        Get<Rigidbody>("car").velocity = default;
        Do("wait 0.05");
        Assert.True(Shown("Levelfinish"));
    }

    /// <summary>
    /// The seed fixes the Random draws, so the ad outcome repeats: seed 3 with a crash shows an
    /// interstitial, and seed 1 with the timeout does not.
    /// </summary>
    [Theory]
    [InlineData("touch car cone", "Crashed", 3, true)]
    [InlineData("wait 61", "Time Is Up", 1, false)]
    public void GameOverShowsItsReasonAndSometimesAnAd(string end, string reason, int seed, bool ad)
    {
        Do("Menu.Parking");
        // The seed is set after Menu.Parking, so the draws made during 1.Bas and the ending start
        // from a known state.
        Random.InitState(seed);
        Assert.Equal(ad, Do("1.Bas", end).Contains("interstitial"));
        Assert.True(Shown("Gameover") && !Shown("control"));
        Assert.Equal(reason, Get<Text>("reason").text);
        // A lost level leaves p_0 at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("p_0"));
    }

    [Fact]
    public void LastParkLevelGoesBackToTheMenu()
    {
        // Unlocking follows the key two below: p_1 opens button 3 in the list tests, so p_38 opens
        // level 40. NextLevel after level 40 returns to scene 0.
        PlayerPrefs.SetInt("p_38", 1);
        Do("Menu.Parking", "40.Bas", "move car 0 0 59", "gameManager_park.NextLevel");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void RewardedAdWinsTheLevel()
    {
        // After a crash, NetConnetWin plays a rewarded ad and turns game over into a win with
        // stars_0, saving 1.
        Do("Menu.Parking", "1.Bas", "touch car cone");
        Assert.Contains("Ad: rewarded", Do("gameManager_park.NetConnetWin"));
        Assert.True(Shown("Levelfinish") && Shown("stars_0") && !Shown("Gameover"));
        Assert.Equal(1, PlayerPrefs.GetInt("p_0"));
        // With 2 already saved, a second ad win leaves it at 2 and does not lower it.
        PlayerPrefs.SetInt("p_0", 2);
        Do("gameManager_park.Restart", "touch car cone", "gameManager_park.NetConnetWin");
        Assert.Equal(2, PlayerPrefs.GetInt("p_0"));
    }

    [Fact]
    public void WinButtonIsDisabledWithoutNetwork()
    {
        // With the network off after a crash, NetConnetWin plays no ad, the win button is disabled
        // and the game over panel stays up.
        Do("Menu.Parking", "1.Bas", "touch car cone", "net off");
        Assert.DoesNotContain("Ad:", Do("gameManager_park.NetConnetWin"));
        Assert.False(Get<Button>("win").interactable);
        Assert.True(Shown("Gameover") && !Shown("Levelfinish"));
    }

    [Fact]
    public void PinSetsTheLevelTimeAndGoesWhenTheCarTakesIt()
    {
        // At 29.95 s the timer fill is 0.5 to two decimals, half of the level time.
        Do("Menu.Parking", "1.Bas", "wait 29.95");
        Assert.Equal(0.5f, Get<Image>("time").fillAmount, 2);
        // The pin stays when the cone touches it and goes when the car touches it, which does not
        // end the game.
        Do("touch cone pin");
        Assert.True(Shown("pin"));
        Do("touch car pin");
        Assert.False(Shown("pin") || CollisionDetect.gameOver);
    }

    [Fact]
    public void DirectionArrowsFollowTheirFlags()
    {
        Do("Menu.Free");
        // The direction flags are static fields set directly, and the short wait lets the arrows
        // follow them; car.Restart must clear them.
        OkManager.saga_don = OkManager.sign = true;
        Do("wait 0.05");
        Assert.True(Shown("sag") && Shown("yon_sign") && !Shown("sol") && !Shown("ileri"));
        OkManager.saga_don = false;
        OkManager.sola_don = OkManager.ileri_git = true;
        Do("wait 0.05");
        Assert.True(!Shown("sag") && Shown("sol") && Shown("ileri"));
        Do("car.Restart");
        Assert.False(Shown("sol") || Shown("yon_sign"));
    }

    [Fact]
    public void PinTurnsAndItsArrowBobs()
    {
        // After 0.5 s the pin has turned to about 90 degrees around y. The alt arrow bobs to about
        // 1.6, then 1.2 to 1.25 at 1 s, then 1.95 to 2 at 2 s.
        Do("Menu.Parking", "1.Bas", "wait 0.5");
        Assert.InRange(Find("pin").transform.localEulerAngles.y, 80, 100);
        Assert.InRange(At("alt").y, 1.55f, 1.65f);
        Do("wait 0.5");
        Assert.InRange(At("alt").y, 1.2f, 1.25f);
        Do("wait 1");
        Assert.InRange(At("alt").y, 1.95f, 2f);
    }
}
