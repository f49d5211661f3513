/*
 * Exercises the main menu. Garage choices, sliders and settings are saved to PlayerPrefs and must
 * return after Restart, whose returned text some tests search. Panels are checked by their x
 * position after waits, and mode buttons by the scene they load and the single static Menu flag
 * they set. The cross-promotion reads files written to the persistent data folder, located through
 * an environment variable.
 */
using System.IO;
using System.Linq;
using SkiaSharp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Color32 converts to Color, so expected colours can be written as byte channels and compared
    /// with the float colours read from materials.
    /// </summary>
    static Color Bytes(byte r, byte g, byte b, byte a) => new Color32(r, g, b, a);

    [Fact]
    public void MenuStartRestoresTheSavedChoices()
    {
        Do("Menu.J_3", "Menu.S_2", "Menu.D_4", "Menu.Dt_5", "Menu.R_2", "slid_left = 0.1", "Menu.Slider_Left",
            "slid_camberFront = 4", "Menu.Slider_CamberFront", "sound = 0.3", "Menu.Slider_sound", "Menu.Tilt");
        // Restart must bring back every choice made above from saved values alone.
        Restart();
        Do("wait 1.1");
        Assert.True(Shown("j_3_0") && !Shown("j_0_0") && Shown("spoyler_2") && Shown("decal_4") && Shown("detail_5"));
        Assert.Equal(Bytes(255, 0, 0, 255), Get<Menu>("Menu").mat.GetColor("_DiffuseColor"));
        Assert.Equal(0.1f, Get<Slider>("slid_left").value);
        Assert.Equal(4, Get<Slider>("slid_camberFront").value);
        Assert.Equal(0.3f, Get<Slider>("sound").value);
        // The kutu_ marker must sit on kutu_3 for the saved Tilt layout.
        Assert.Equal(At("kutu_3"), At("kutu_"));
    }

    [Fact]
    public void UnknownSavedIndicesFallBackToTheFirstChoice()
    {
        // Indices out of range (rim 11, paint 99, glass -1) all fall back to 0 and are saved again
        // as 0, so their sum reads 0.
        PlayerPrefs.SetInt("jant", 11);
        PlayerPrefs.SetInt("renk", 99);
        PlayerPrefs.SetInt("renkCam", -1);
        Restart();
        Assert.True(Shown("j_0_0") && !Shown("j_10_0"));
        Assert.Equal(0, PlayerPrefs.GetInt("jant") + PlayerPrefs.GetInt("renk") + PlayerPrefs.GetInt("renkCam"));
        Assert.Equal(Bytes(255, 255, 255, 50), Get<Menu>("Menu").mat3.GetColor("_Color"));
        // 12 is set after the restart, so free mode must apply the fallback itself, giving rim 0
        // and white paint.
        PlayerPrefs.SetInt("jant", 12);
        Do("Menu.Free");
        Assert.True(Shown("j_0_0"));
        Assert.Equal(Bytes(255, 255, 255, 255), Get<Modifiye>("car").mat.GetColor("_DiffuseColor"));
    }

    [Fact]
    public void PanelsSlideInAndBackAndQuitAsksFirst()
    {
        // Panels slide along x: 0 is on screen and ±1000 is off screen; halfway through the
        // one-second return, garage lies in between.
        Do("Menu.Garage", "wait 1");
        Assert.Equal(0, At("garage").x);
        Assert.Equal(-1000, At("ana_menu").x);
        Do("Menu.Garage_back", "wait 0.5");
        Assert.InRange(At("garage").x, 1, 999);
        Do("wait 0.5");
        Assert.Equal(1000, At("garage").x);
        Assert.Equal(0, At("ana_menu").x);
        Do("Menu.OriantationQuit", "wait 1");
        Assert.Equal(0, At("confirmation").x);
        Do("Menu.NoSelect", "wait 1");
        Assert.Equal(0, At("ana_menu").x);
        Assert.Contains("Application.Quit", Do("Menu.Quit"));
        Assert.True(Player.quit);
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        string printed = Do("Menu.Facebook", "Menu.Youtube", "Menu.More");
        Assert.Contains("OpenURL https://www.facebook.com/", printed);
        Assert.Contains("OpenURL https://www.youtube.com/channel/", printed);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer", printed);
    }

    [Fact]
    public void SettingsSaveTheSteeringChoiceAndTheVolume()
    {
        // Ok saves control index 2 and moves kutu_ onto kutu_2; the volume goes both to the
        // listener and to the sound key.
        Do("Menu.Settings", "Menu.Ok", "wait 1", "sound = 0.3", "Menu.Slider_sound");
        Assert.Equal(2, PlayerPrefs.GetInt("control"));
        Assert.Equal(At("kutu_2"), At("kutu_"));
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("sound", 0));
    }

    [Fact]
    public void PaintAndGlassTintComeBackAsChosen()
    {
        // R_7 and Cam_8 are saved, so after a restart both materials show those colours and renk
        // holds 7.
        Do("Menu.Renk", "Menu.R_7", "Menu.Cam_8");
        Restart();
        Menu menu = Get<Menu>("Menu");
        Assert.Equal(Bytes(255, 69, 0, 255), menu.mat.GetColor("_DiffuseColor"));
        Assert.Equal(Bytes(255, 20, 147, 60), menu.mat3.GetColor("_Color"));
        Assert.Equal(7, PlayerPrefs.GetInt("renk"));
    }

    [Fact]
    public void RimsSpoilerDecalAndDetailShowOneChoice()
    {
        Do("Menu.J_5", "Menu.S_3", "Menu.D_10", "Menu.Dt_6");
        Assert.True(Shown("j_5_0") && Shown("j_5_3") && !Shown("j_0_0"));
        Assert.True(Shown("spoyler_3") && !Shown("spoyler_0") && Shown("decal_10") && !Shown("decal_0") && Shown("detail_6"));
        // All four keys are saved with the chosen indices, in the order jant, spoyler, decal,
        // detail.
        Assert.Equal(new[] { 5, 3, 10, 6 }, new[] { "jant", "spoyler", "decal", "detail" }.Select(key => PlayerPrefs.GetInt(key)));
    }

    [Fact]
    public void SuspensionAndCamberSetTheWheels()
    {
        // slid_left drives wheelCol_1 while wheelCol_2 stays 0.15; rear camber 3 tilts wheelCol_2
        // to -3 and wheelCol_3 to 3.
        Do("slid_left = 0.1", "Menu.Slider_Left", "slid_camberRear = 3", "Menu.Slider_CamberRear");
        Assert.Equal(0.1f, Get<WheelCollider>("wheelCol_1").suspensionDistance);
        Assert.Equal(0.15f, Get<WheelCollider>("wheelCol_2").suspensionDistance);
        Assert.Equal(-3, Find("wheelCol_2").transform.localEulerAngles.z);
        Assert.Equal(3, Find("wheelCol_3").transform.localEulerAngles.z);
        Assert.Equal(0.1f, PlayerPrefs.GetFloat("sus_on", 0));
        Assert.Equal(3, PlayerPrefs.GetFloat("camber_arka", 0));
    }

    /// <summary>
    /// The moved end keeps its value and the other end is rewritten. For example, left moved to
    /// 0.05 with right at 0.2 leaves right at 0.18. Both results are saved under sus_on and
    /// sus_arka.
    /// </summary>
    [Theory]
    [InlineData("slid_right = 0.2", "slid_left = 0.05", "Menu.Slider_Left", 0.05f, 0.18f)]
    [InlineData("slid_right = 0.1", "slid_left = 0.25", "Menu.Slider_Left", 0.25f, 0.18f)]
    [InlineData("slid_left = 0.1", "slid_right = 0.25", "Menu.Slider_Right", 0.13f, 0.25f)]
    [InlineData("slid_left = 0.1", "slid_right = 0.05", "Menu.Slider_Right", 0.07f, 0.05f)]
    public void SuspensionCorrectsTheOtherEnd(string other, string moved, string handler, float front, float rear)
    {
        Do(other, moved, handler);
        Assert.Equal(front, Get<WheelCollider>("wheelCol_0").suspensionDistance);
        Assert.Equal(rear, Get<WheelCollider>("wheelCol_3").suspensionDistance);
        Assert.Equal(front, PlayerPrefs.GetFloat("sus_on", 0));
        Assert.Equal(rear, PlayerPrefs.GetFloat("sus_arka", 0));
    }

    [Fact]
    public void NumberPlateIsSavedEvenEmpty()
    {
        // The plate starts at its default text; an empty field is still saved, so after a restart
        // the text is empty rather than the default.
        Assert.Equal("SAMPLE STUDIO", Get<TextMesh>("plakaText").text);
        Do("plakaField = AB 123", "Menu.PlakaField");
        Assert.Equal("AB 123", Get<TextMesh>("plakaText").text);
        Do("plakaField =", "Menu.PlakaField");
        Restart();
        Assert.Equal("", Get<TextMesh>("plakaText").text);
    }

    [Theory]
    [InlineData("Free", 4, 0)]
    [InlineData("Drift_Mode", 4, 1)]
    [InlineData("Stunt_Mode", 4, 2)]
    [InlineData("Parking", 2, 3)]
    [InlineData("Checkpoint", 1, 4)]
    [InlineData("Career", 3, 5)]
    public void ModeChoiceLoadsItsSceneWithItsFlag(string mode, int scene, int flag)
    {
        // Exactly one of the six static mode flags is true, at the row's index, and the loaded
        // scene depends on the mode.
        Do("Menu.Play", "Menu." + mode);
        Assert.Equal(scene, Scene);
        bool[] flags = { Menu.free, Menu.Drift, Menu.Stunt, Menu.Park, Menu.checkpoint, Menu.career };
        Assert.Equal(flag, System.Array.IndexOf(flags, true));
        Assert.Single(flags, f => f);
    }

    [Fact]
    public void MusicFadesInUpToTheSliderValue()
    {
        // Music fades in: after 3 s the volume is 0.06 against a slider of 0.1, and by 8 s it
        // reaches 0.1. Lowering the slider below the current volume takes effect within 0.1 s.
        Do("sound = 0.1", "wait 3");
        Assert.Equal(0.06f, Get<AudioSource>("Audios").volume, 2);
        Do("wait 5");
        Assert.InRange(Get<AudioSource>("Audios").volume, 0.099f, 0.1f);
        Do("sound = 0.05", "wait 0.1");
        Assert.Equal(0.05f, Get<AudioSource>("Audios").volume);
    }

    /// <summary>
    /// Writes a 4 by 2 PNG and a promo JSON whose image field names a file in the same folder. It
    /// then points PROMO_JSON_URL at that JSON and restarts so the menu reads it, returning
    /// Restart's printed text.
    /// </summary>
    string Promo(string image = "promo.png")
    {
        string folder = Application.persistentDataPath;
        using (var bitmap = new SKBitmap(4, 2))
            File.WriteAllBytes(folder + "/promo.png", SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Png, 100).ToArray());
        // The image argument lets a test name a file that was never written, to trigger the load
        // failure.
        File.WriteAllText(folder + "/promo.json", "{\"showPromo\":true,\"id\":\"other\",\"name\":\"Other Game\",\"playStoreID\":\"market://details?id=other\"," +
            "\"btnText\":\"Play\",\"image\":\"file://" + folder + "/" + image + "\"}");
        System.Environment.SetEnvironmentVariable("PROMO_JSON_URL", "file://" + folder + "/promo.json");
        return Restart();
    }

    [Fact]
    public void CrossPromotionShowsADownloadedThenCachedImageAndOpensTheStore()
    {
        // A missing image leaves nothing cached, so the next start neither downloads nor shows the
        // panel. With a real image, the first start downloads it and the next uses the cache at
        // width 4.
        Assert.Contains("Cannot load image", Promo("missing.png"));
        Assert.DoesNotContain("first download image", Restart());
        Assert.False(Shown("Panel_CrossPromotion"));
        Assert.Contains("first download image", Promo());
        Assert.Contains("using cached image", Restart());
        Assert.True(Shown("Panel_CrossPromotion"));
        Assert.Equal(4, Get<RawImage>("Image_Background").texture.width);
        Assert.Equal("Play", Get<Text>("buttonText").text);
        Assert.Contains("OpenURL market://details?id=other", Do("CrossPromotion.OpenPlatformStore"));
        Assert.False(Shown("Panel_CrossPromotion"));
        // Once the store has been opened, the next start reports that this game was already shown
        // to the user.
        Assert.Contains("this game is showed to this user", Restart());
    }

    [Fact]
    public void ClosedPromotionIsShownOnlySometimes()
    {
        Promo();
        // Closing stores 2 under the promoted id, and the next start then reports it will show the
        // promotion only sometimes.
        Do("CrossPromotion.CloseCrossPromotion");
        Assert.Equal(2, PlayerPrefs.GetInt("other"));
        Assert.Contains("user closed this game, show sometimes", Restart());
    }
}
