// The five scenes of the game, built in code from its own components in place of Unity's scene files
// (art is blank placeholders). Objects are named after the fields that hold them; prefabs sit under
// an inactive holder, so only their copies act. PROMO_JSON_URL sets CrossPromotion.jsonRawURL.
using System;
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    // Assets, shared by the garage and the drive scene.
    static readonly Material paint = new Material { name = "paint" };
    static readonly Material glass = new Material { name = "glass" };
    static readonly Sprite[] starSprites = { new Sprite { name = "stars_0" }, new Sprite { name = "stars_1" }, new Sprite { name = "stars_2" }, new Sprite { name = "stars_3" } };

    const int CheckpointLevels = 10, ParkLevels = 40, CareerLevels = 10;

    public static void Register()
    {
        SceneManager.Register(0, "Menu", MenuScene);
        SceneManager.Register(1, "Checkpoint", () => LevelList<Level_Cp>(CheckpointLevels, (l, loading) => l.loading = loading));
        SceneManager.Register(2, "Park", () => LevelList<Level_Park>(ParkLevels, (l, loading) => l.loading = loading));
        SceneManager.Register(3, "Career", () => LevelList<Level_Career>(CareerLevels, (l, loading) => l.loading = loading));
        SceneManager.Register(4, "Game", DriveScene);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent == null ? null : parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static RectTransform Anchor(string name, GameObject parent, float x, float y)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return (RectTransform)go.transform;
    }

    static GameObject[] Parts(string name, GameObject parent, int count, bool active = false)
    {
        var parts = new GameObject[count];
        for (int i = 0; i < count; i++)
            parts[i] = Obj(name + "_" + i, parent, active);
        return parts;
    }

    /// <summary>
    /// The car, the same for the garage preview and the drive scene: four wheels, 11 rim sets of 4,
    /// 11 spoilers, decals and details (all hidden until the tuning shows one), two number plates.
    /// </summary>
    static void Car(GameObject car, Component tuning)
    {
        var wheels = new WheelCollider[4];
        for (int w = 0; w < 4; w++)
        {
            wheels[w] = Add<WheelCollider>("wheelCol_" + w, car);
            wheels[w].suspensionDistance = 0.15f;
        }
        for (int k = 0; k <= 10; k++)
        {
            var rims = new GameObject[4];
            for (int w = 0; w < 4; w++)
                rims[w] = Obj("j_" + k + "_" + w, wheels[w].gameObject, false);
            tuning.GetType().GetField("j_" + k).SetValue(tuning, rims);
        }
        Set(tuning, "spoyler", Parts("spoyler", car, 11));
        Set(tuning, "decal", Parts("decal", car, 11));
        Set(tuning, "detail", Parts("detail", car, 11));
        Set(tuning, "wheelCol", wheels);
        Set(tuning, "mat", paint);
        Set(tuning, "mat3", glass);
    }

    static void Set(Component target, string field, object value)
    {
        target.GetType().GetField(field).SetValue(target, value);
    }

    static void MenuScene()
    {
        Menu menu = Add<Menu>("Menu");
        GameObject car = Obj("car");
        Car(car, menu);
        menu.plakaText = Add<TextMesh>("plakaText", car);

        GameObject canvas = Obj("Canvas");
        menu.konum = new[] { Anchor("konum_0", canvas, -1000, 0), Anchor("konum_1", canvas, 0, 0), Anchor("konum_2", canvas, 1000, 0) };
        menu.kutu = new RectTransform[4];
        for (int i = 0; i < 4; i++)
            menu.kutu[i] = Anchor("kutu_" + i, canvas, -300 + 200 * i, -200);
        menu.kutu_ = Obj("kutu_", canvas);

        // The main menu starts in the centre, every other panel off screen to the right.
        menu.ana_menu = Obj("ana_menu", canvas);
        menu.modes = Obj("modes", canvas, true, 1000);
        menu.garage = Obj("garage", canvas, true, 1000);
        menu.settings = Obj("settings", canvas, true, 1000);
        menu.confirmation = Obj("confirmation", canvas, true, 1000);
        menu.loading = Obj("loading", canvas, false);
        foreach (string panel in new[] { "Jant_btn", "Renk_btn", "Spoyler_btn", "Decal_btn", "Detail_btn", "Cam_btn", "Suspansiyon_btn", "Camber_btn", "Plaka_btn" })
            Set(menu, panel, Obj(panel, canvas, true, 1000));
        menu.slid_left = Add<Slider>("slid_left", menu.Suspansiyon_btn);
        menu.slid_right = Add<Slider>("slid_right", menu.Suspansiyon_btn);
        menu.slid_camberFront = Add<Slider>("slid_camberFront", menu.Camber_btn);
        menu.slid_camberRear = Add<Slider>("slid_camberRear", menu.Camber_btn);
        menu.plakaField = Add<InputField>("plakaField", menu.Plaka_btn);
        menu.sound = Add<Slider>("sound", menu.settings);

        CrossPromotion promo = Add<CrossPromotion>("CrossPromotion");
        promo.jsonRawURL = Environment.GetEnvironmentVariable("PROMO_JSON_URL") ?? promo.jsonRawURL;
        promo.Panel_CrossPromotion = Obj("Panel_CrossPromotion", canvas, false);
        promo.Image_Background = Add<RawImage>("Image_Background", promo.Panel_CrossPromotion);
        promo.buttonText = Add<Text>("buttonText", promo.Panel_CrossPromotion);

        Manager_Audio audio = Add<Manager_Audio>("Manager_Audio");
        audio.Audios = Add<AudioSource>("Audios").gameObject;
        audio.audioMusicSlider = menu.sound;
    }

    /// <summary>
    /// A level list: one enabled list component runs Start and Update; each button "1".."count"
    /// holds a disabled one that only takes the tap (Bas reads the button's name). Park buttons
    /// also get a lock (2 and up) and a star image.
    /// </summary>
    static void LevelList<T>(int count, Action<T, GameObject> setLoading) where T : MonoBehaviour, new()
    {
        GameObject loading = Obj("loading", null, false);
        setLoading(Add<T>(typeof(T).Name), loading);
        for (int i = 1; i <= count; i++)
        {
            GameObject button = Obj(i.ToString(), null, true, 0, -100 * i);
            button.AddComponent<Button>();
            T level = button.AddComponent<T>();
            level.enabled = false;
            setLoading(level, loading);
            if (typeof(T) != typeof(Level_Park))
                continue;
            if (i > 1)
                Add<Locks>("lock", button).str = "p_";
            Image star = Add<Image>("star", button);
            star.gameObject.AddComponent<LevelStar>().starTex = starSprites;
            LevelStars stars = star.gameObject.AddComponent<LevelStars>();
            stars.theImage = star;
            stars.starTex = starSprites;
        }
    }

    static void DriveScene()
    {
        GameObject prefabs = Obj("prefabs", null, false);
        level_secimi levels = Add<level_secimi>("level_secimi");

        Modifiye tuning = Add<Modifiye>("car");
        GameObject car = tuning.gameObject;
        Car(car, tuning);
        car.tag = "Player";
        tuning.wc = tuning.wheelCol;
        tuning.plaka = Add<TextMesh>("plaka", car);
        tuning.plaka2 = Add<TextMesh>("plaka2", car);
        car.AddComponent<VehicleController>();
        car.AddComponent<VehicleStandardInput>();
        car.AddComponent<CollisionDetect>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>();
        button_ic buttons = car.AddComponent<button_ic>();
        levels.car = car;

        GameObject control = Obj("control");
        buttons.control = control;
        Obj("vites_d", control).tag = "vitesd";
        Obj("vites_r", control).tag = "vitesr";
        buttons.stop = Obj("stop", control, false);
        buttons.steer_left = Add<steer>("steer_left", control).gameObject;
        buttons.steer_right = Add<steer>("steer_right", control).gameObject;
        buttons.ok = Add<ok_kontrol>("ok", control).gameObject;
        buttons.tilt = Obj("tilt", control);
        buttons.signalRightButton = Add<Button>("signalRightButton", control);
        buttons.signalLeftButton = Add<Button>("signalLeftButton", control);
        buttons.signalAllButton = Add<Button>("signalAllButton", control);
        buttons.signalRightImg = Obj("signalRightImg", control, false);
        buttons.signalLeftImg = Obj("signalLeftImg", control, false);
        buttons.signalAllImg = Obj("signalAllImg", control, false);
        buttons.signalAllInterior = Obj("signalAllInterior", control, false);
        buttons.rightSignal = Obj("rightSignal", car, false);
        buttons.leftSignal = Obj("leftSignal", car, false);
        buttons.signalSource = Add<AudioSource>("signalSource", car);
        buttons.Horn = Add<AudioSource>("Horn", car);
        buttons.HornClip = new AudioClip { name = "horn" };
        buttons.pauseObje = Obj("pauseObje", null, false);

        GameManager park = Add<GameManager>("gameManager_park");
        park.car = car;
        park.Control = control;
        park.time = Add<Image>("time");
        park.cam_Mirror = Obj("cam_Mirror");
        park.image_Mirror = Obj("image_Mirror");
        park.Gameover = Obj("Gameover", null, false);
        park.reason = Add<Text>("reason", park.Gameover);
        park.win = Add<Button>("win", park.Gameover);
        park.Levelfinish = Obj("Levelfinish", null, false);
        park.stars = Parts("stars", park.Levelfinish, 3);
        levels.gameManager_park = park.gameObject;
        foreach (string manager in new[] { "gameManager_cp", "gameManager_career", "gameManager_free", "gameManager_Drift", "gameManager_Stunt" })
            Set(levels, manager, Obj(manager));
        levels.spawner = Obj("spawner", null, false);
        levels.VehicleRespawn = Obj("VehicleRespawn", null, false);
        levels.cam = Add<Camera>("cam");

        OkManager arrows = Add<OkManager>("OkManager");
        arrows.sag = Obj("sag", arrows.gameObject);
        arrows.sol = Obj("sol", arrows.gameObject);
        arrows.ileri = Obj("ileri", arrows.gameObject);
        arrows.yon_sign = Obj("yon_sign", arrows.gameObject);

        foreach (string map in new[] { "map_0", "map_1", "map_park", "Drift_Map", "Stunt_Map", "cp_icon" })
            Set(levels, map, Obj(map, prefabs));
        levels.lvl_checkpoint = Parts("checkpoint", prefabs, CheckpointLevels, true);
        levels.lvl_career = Parts("career", prefabs, CareerLevels, true);
        levels.lvl_park = new GameObject[ParkLevels];
        for (int i = 0; i < ParkLevels; i++)
        {
            // Each park level: a parking box, a pin that sets its time and turns with an arrow
            // bobbing above it, and a cone to hit.
            GameObject level = levels.lvl_park[i] = Obj("park_" + i, prefabs);
            Obj("finish", level, true, 0, 0, 20 + i);
            DestroyPin pin = Add<DestroyPin>("pin", level);
            pin.timer = 60f;
            pin.transform.localPosition = new Vector3(5, 0, 10);
            pin.gameObject.AddComponent<Collider>().isTrigger = true;
            pin.gameObject.AddComponent<Rotate>().alt = Obj("alt", pin.gameObject, true, 0, 2, 0);
            Add<Collider>("cone", level).transform.localPosition = new Vector3(-5, 0, 10);
        }
    }
}
