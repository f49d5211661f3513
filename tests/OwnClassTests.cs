/*
 * These xUnit tests run the game through the GameTest Do helper with scripted menu clicks,
 * touches, drags, tilts and waits. They then check the crash flag, the steering wheel angle and
 * the car's steer input, and every test starts a drive with Menu.Free first.
 */
using EVP;
using UnityEngine;
using Xunit;

public class OwnClassTests : GameTest
{
    [Fact]
    public void CrashFlagIsClearedByANewDriveAndSetByACollision()
    {
        // Setting the flag first lets the next assertion show that starting a drive clears it.
        CollisionDetect.gameOver = true;
        Do("Menu.Free");
        Assert.False(CollisionDetect.gameOver);
        Do("touch car wheelCol_0");
        Assert.True(CollisionDetect.gameOver);
    }

    [Fact]
    public void HeldArrowTurnsTheWheelToItsLimitAndBackAfterRelease()
    {
        // This is written before Menu.Free, so the drive starts with control value 2 already
        // stored.
        PlayerPrefs.SetInt("control", 2);
        Do("Menu.Free", "car.Sag", "wait 1");
        Assert.Equal(steer.maximumSteeringAngle, steer.wheelAngle);
        // At 0.2 seconds sag_deger2 is still true, yet the wheel has already begun leaving its
        // limit.
        Do("car.Sag_Cek", "wait 0.2");
        Assert.True(ok_kontrol.sag_deger2 && steer.wheelAngle < steer.maximumSteeringAngle);
        Do("wait 1");
        Assert.Equal(0, steer.wheelAngle);
        Assert.False(ok_kontrol.sag_deger2);
        Do("car.Sol", "wait 0.1");
        Assert.Equal(-35, steer.wheelAngle, 1);
    }

    [Fact]
    public void DragTurnsTheWheelAndReleaseBringsItBack()
    {
        Do("Menu.Free", "drag steer_left 50", "drag steer_left 500");
        Assert.Equal(steer.maximumSteeringAngle, steer.wheelAngle);
        Assert.Equal(-steer.maximumSteeringAngle, Find("steer_left").transform.localEulerAngles.z);
        Assert.Equal(1, Get<VehicleController>("car").steerInput);
        Do("release steer_left", "wait 0.25");
        // A quarter second after release the wheel is still about 93.3, compared to one decimal
        // place.
        Assert.Equal(93.3, steer.wheelAngle, 1);
        Do("wait 1");
        Assert.Equal(0, steer.wheelAngle);
    }

    [Fact]
    public void TiltSteersOnlyWhenTheControlIsTilt()
    {
        Do("Menu.Free", "tilt 0.4");
        Assert.Equal(0, Get<VehicleController>("car").steerInput);
        // After returning through car.Ana_Menu and choosing Menu.Tilt, a tilt passes straight into
        // steerInput.
        Do("car.Ana_Menu", "Menu.Tilt", "Menu.Free", "tilt -0.5");
        Assert.Equal(-0.5f, Get<VehicleController>("car").steerInput);
    }
}
