/*
 * Runs a menu scene that handles panel navigation, game-mode launch, control and sound settings,
 * and a garage that customizes the car: wheels, body and Cam colors, add-on parts, plate text,
 * suspension and camber. Each garage choice is written to PlayerPrefs as soon as it is made. Start
 * reads the same keys back to rebuild the car when the scene opens, so a key's name and the
 * meaning of its index must match between Start and the handler that writes it. Panels slide
 * between three anchor positions through Move and MoveBack, which animate with iTween. Mode
 * buttons set one static flag and load a scene by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {


    /// <summary>
    /// These link targets are opened in the device's browser by the three link handlers through
    /// Application.OpenURL, and nothing else reads them.
    /// </summary>
    private string face = "https://www.facebook.com/SampleStudio/";
    private string more = "https://play.google.com/store/apps/developer?id=Sample+Studio";
    private string tube = "https://www.youtube.com/channel/YOUTUBE_CHANNEL_ID";
    /// <summary>
    /// ana_menu, modes, garage, settings and confirmation are panels that Move and MoveBack slide
    /// between the konum anchors. loading is only ever switched on, right before a scene load.
    /// </summary>
    public GameObject ana_menu;
    public GameObject modes;
    public GameObject garage;
    public GameObject settings;
    public GameObject loading;
    public GameObject confirmation;
    /// <summary>
    /// konum holds three anchors read at indices 0, 1 and 2: Move sends its first panel to 0 and
    /// its second to 1, and MoveBack sends its first to 1 and its second to 2, so every opened
    /// panel ends at konum[1]. kutu holds one anchor per control option, indices 0 to 3, and kutu_
    /// glides to the chosen one.
    /// </summary>
    public RectTransform[] konum;
    public RectTransform[] kutu;
    public GameObject kutu_;
    /// <summary>
    /// There is one array per wheel style. ResetJant hides elements 0 to 3 of each, so every array
    /// needs at least four entries, and SetJant shows every element of the chosen array.
    /// </summary>
    public GameObject[] j_0;
    public GameObject[] j_1;
    public GameObject[] j_2;
    public GameObject[] j_3;
    public GameObject[] j_4;
    public GameObject[] j_5;
    public GameObject[] j_6;
    public GameObject[] j_7;
    public GameObject[] j_8;
    public GameObject[] j_9;
    public GameObject[] j_10;
    /// <summary>
    /// Only one entry of each of these arrays is shown at a time, selected by the stored index. The
    /// S_, D_ and Dt_ handlers go up to index 10, so each array needs eleven entries.
    /// </summary>
    public GameObject[] spoyler;
    public GameObject[] decal;
    public GameObject[] detail;
    /// <summary>
    /// mat receives the renk color through its _DiffuseColor property, and mat3 receives the Cam
    /// color, including alpha, through _Color.
    /// </summary>
    public Material mat;
    public Material mat3;
    /// <summary>
    /// These are the garage sub-panels, slid in and out by the matching opener and _back handler
    /// pairs.
    /// </summary>
    public GameObject Jant_btn;
    public GameObject Renk_btn;
    public GameObject Spoyler_btn;
    public GameObject Decal_btn;
    public GameObject Detail_btn;
    public GameObject Cam_btn;
    public GameObject Suspansiyon_btn;
    public GameObject Camber_btn;
    public GameObject Plaka_btn;
    /// <summary>
    /// slid_left drives wheelCol 0 and 1 and is saved as sus_on; slid_right drives wheelCol 2 and 3
    /// and is saved as sus_arka. The camber sliders split the wheels the same way.
    /// </summary>
    public Slider slid_left;
    public Slider slid_right;
    public Slider slid_camberRear;
    public Slider slid_camberFront;
    public Slider sound;
    public InputField plakaField;
    public TextMesh plakaText;
    /// <summary>
    /// The sliders assume this order: 0 and 1 form one axle and 2 and 3 the other, and within each
    /// pair the two wheels get mirrored camber.
    /// </summary>
    public WheelCollider[] wheelCol;
    /// <summary>
    /// These flags are static, so they survive the scene load that a mode handler starts. Start
    /// clears all six on every menu entry, so a mode picked on an earlier visit doesn't stay set
    /// alongside the new one.
    /// </summary>
    public static bool checkpoint;
    public static bool free;
    public static bool Drift;
    public static bool Stunt;
    public static bool Park;
    public static bool career;
    /// <summary>
    /// These saved indices are read once in Start to rebuild the car. The garage handlers write
    /// PlayerPrefs directly and leave these fields unchanged.
    /// </summary>
    private int jant_str;
    private int spoyler_str;
    private int renk_str;
    private int camRenk_str;
    private int decal_str;
    private int detail_str;

    private void Start()
    {
        free = false;
        Drift = false;
        Stunt = false;
        Park = false;
        career = false;
        checkpoint = false;
        // Absent keys fall back to defaults: the plate text, index 0 for every part and color,
        // 0.15 for both suspension sliders, 0 camber and half volume.
        plakaText.text = PlayerPrefs.GetString("plaka", "SAMPLE STUDIO");
        renk_str = PlayerPrefs.GetInt("renk", 0);
        camRenk_str = PlayerPrefs.GetInt("renkCam");
        jant_str = PlayerPrefs.GetInt("jant", 0);
        spoyler_str = PlayerPrefs.GetInt("spoyler", 0);
        decal_str = PlayerPrefs.GetInt("decal", 0);
        detail_str = PlayerPrefs.GetInt("detail", 0);
        slid_left.value = PlayerPrefs.GetFloat("sus_on", 0.15f);
        slid_right.value = PlayerPrefs.GetFloat("sus_arka", 0.15f);
        slid_camberRear.value = PlayerPrefs.GetFloat("camber_arka", 0);
        slid_camberFront.value = PlayerPrefs.GetFloat("camber_on", 0);
        sound.value = PlayerPrefs.GetFloat("sound", 0.5f);

        // This places the control highlight on the saved option without saving anything. The
        // stored control value must stay within kutu's bounds, and the four control handlers keep
        // it there by writing only 0 to 3.
        iTween.MoveTo(kutu_.gameObject, iTween.Hash("islocal", true, "position", new Vector3(kutu[PlayerPrefs.GetInt("control", 0)].localPosition.x, kutu[PlayerPrefs.GetInt("control", 0)].localPosition.y, 0), "time", 1));

        // Every style is hidden first because SetJant only switches objects on. A jant value
        // outside 0 to 10 lands in the default case, and SetJant rewrites it to 0: a stored 12
        // shows j_0 and saves jant as 0.
        ResetJant();
        switch (jant_str)
        {
            case 0:
                SetJant(j_0, 0);
                break;
            case 1:
                SetJant(j_1, 1);
                break;
            case 2:
                SetJant(j_2, 2);
                break;
            case 3:
                SetJant(j_3, 3);
                break;
            case 4:
                SetJant(j_4, 4);
                break;
            case 5:
                SetJant(j_5, 5);
                break;
            case 6:
                SetJant(j_6, 6);
                break;
            case 7:
                SetJant(j_7, 7);
                break;
            case 8:
                SetJant(j_8, 8);
                break;
            case 9:
                SetJant(j_9, 9);
                break;
            case 10:
                SetJant(j_10, 10);
                break;
            default:
                SetJant(j_0, 0);
                break;
        }

        // Each case must pass the same tuple as the matching R_ handler, or the restored color
        // would differ from the chosen one. SetColor also rewrites renk, so an out-of-range value
        // such as 15 falls to the default case and is saved back as 0.
        switch (renk_str)
        {
            case 0:
                SetColor(0, mat, 255, 255, 255, 255);
                break;
            case 1:
                SetColor(1, mat, 50, 50, 50, 255);
                break;
            case 2:
                SetColor(2, mat, 255, 0, 0, 255);
                break;
            case 3:
                SetColor(3, mat, 0, 200, 0, 255);
                break;
            case 4:
                SetColor(4, mat, 0, 120, 200, 255);
                break;
            case 5:
                SetColor(5, mat, 255, 240, 0, 255);
                break;
            case 6:
                SetColor(6, mat, 0, 160, 140, 255);
                break;
            case 7:
                SetColor(7, mat, 255, 69, 0, 255);
                break;
            case 8:
                SetColor(8, mat, 255, 20, 147, 255);
                break;
            case 9:
                SetColor(9, mat, 209, 95, 208, 255);
                break;
            case 10:
                SetColor(10, mat, 139, 69, 19, 255);
                break;
            default:
                SetColor(0, mat, 255, 255, 255, 255);
                break;
        }

        // This uses the same scheme for mat3 with the Cam_ tuples, whose alpha varies from 50 to
        // 150 instead of staying at 255.
        switch (camRenk_str)
        {
            case 0:
                SetCamColor(0, mat3, 255, 255, 255, 50);
                break;
            case 1:
                SetCamColor(1, mat3, 100, 100, 100, 80);
                break;
            case 2:
                SetCamColor(2, mat3, 0, 0, 0, 150);
                break;
            case 3:
                SetCamColor(3, mat3, 255, 255, 130, 50);
                break;
            case 4:
                SetCamColor(4, mat3, 255, 100, 100, 60);
                break;
            case 5:
                SetCamColor(5, mat3, 90, 75, 255, 60);
                break;
            case 6:
                SetCamColor(6, mat3, 0, 160, 140, 60);
                break;
            case 7:
                SetCamColor(7, mat3, 255, 69, 0, 60);
                break;
            case 8:
                SetCamColor(8, mat3, 255, 20, 147, 60);
                break;
            case 9:
                SetCamColor(9, mat3, 209, 95, 208, 60);
                break;
            case 10:
                SetCamColor(10, mat3, 139, 69, 19, 60);
                break;
            default:
                SetCamColor(0, mat3, 255, 255, 255, 50);
                break;
        }

        // Unlike jant and the colors, these parts have no range fallback, so each saved index must
        // be a valid position in its array.
        for (int i = 0; i < spoyler.Length; i++)
        {
            spoyler[i].SetActive(false);
        }
        spoyler[spoyler_str].SetActive(true);

        for (int i = 0; i < detail.Length; i++)
        {
            detail[i].SetActive(false);
        }
        detail[detail_str].SetActive(true);

        for (int i = 0; i < decal.Length; i++)
        {
            decal[i].SetActive(false);
        }
        decal[decal_str].SetActive(true);
    }

    /// <summary>
    /// Navigation handlers pair a parent panel with a child. Move pushes the parent to konum[0] and
    /// the child to konum[1]. Here the main menu leaves and the confirmation panel arrives.
    /// </summary>
    public void OriantationQuit()
    {
        Move(ana_menu, confirmation);
    }

    /// <summary>
    /// This reverses the previous handler by calling Move with the arguments swapped, so
    /// confirmation goes to konum[0] instead of konum[2], where MoveBack would send it.
    /// </summary>
    public void NoSelect()
    {
        Move(confirmation, ana_menu);
    }

    public void Play()
    {
        Move(ana_menu, modes);
    }

    public void Garage()
    {
        Move(ana_menu, garage);
    }

    public void Facebook()
    {
        Application.OpenURL(face);
    }

    public void Youtube()
    {
        Application.OpenURL(tube);
    }

    public void Settings()
    {
        Move(ana_menu, settings);
    }

    /// <summary>
    /// This and the other back handlers use MoveBack, which returns the parent to konum[1] and
    /// sends the child to konum[2], the side opposite to where Move parked the parent.
    /// </summary>
    public void Settings_back()
    {
        MoveBack(ana_menu, settings);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void More()
    {
        Application.OpenURL(more);
    }

    /// <summary>
    /// Each of the four control handlers saves an index from 0 to 3 under control and glides the
    /// highlight to kutu at that index over one second. Start reads the same key to place the
    /// highlight on load.
    /// </summary>
    public void SteeringLeft()
    {
        PlayerPrefs.SetInt("control", 0);
        iTween.MoveTo(kutu_.gameObject, iTween.Hash("islocal", true, "position", new Vector3(kutu[0].localPosition.x, kutu[0].localPosition.y, 0), "time", 1));
    }

    public void SteeringRight()
    {
        PlayerPrefs.SetInt("control", 1);
        iTween.MoveTo(kutu_.gameObject, iTween.Hash("islocal", true, "position", new Vector3(kutu[1].localPosition.x, kutu[1].localPosition.y, 0), "time", 1));
    }

    public void Ok()
    {
        PlayerPrefs.SetInt("control", 2);
        iTween.MoveTo(kutu_.gameObject, iTween.Hash("islocal", true, "position", new Vector3(kutu[2].localPosition.x, kutu[2].localPosition.y, 0), "time", 1));
    }

    public void Tilt()
    {
        PlayerPrefs.SetInt("control", 3);
        iTween.MoveTo(kutu_.gameObject, iTween.Hash("islocal", true, "position", new Vector3(kutu[3].localPosition.x, kutu[3].localPosition.y, 0), "time", 1));
    }

    /// <summary>
    /// The slider value is written to PlayerPrefs and then read back to set the global
    /// AudioListener volume, so the applied value is the stored one.
    /// </summary>
    public void Slider_sound()
    {
        PlayerPrefs.SetFloat("sound", sound.value);
        AudioListener.volume = PlayerPrefs.GetFloat("sound", 0.5f);
    }

    /// <summary>
    /// An empty field is stored as an empty string. GetString then returns that string, not the
    /// default, because the key exists, so the plate goes blank.
    /// </summary>
    public void PlakaField()
    {
        PlayerPrefs.SetString("plaka", plakaField.text);
        plakaText.text = PlayerPrefs.GetString("plaka", "SAMPLE STUDIO");
    }

    public void Modes_back()
    {
        MoveBack(ana_menu, modes);
    }

    public void Garage_back()
    {
        MoveBack(ana_menu, garage);
    }

    /// <summary>
    /// Each mode handler shows the loading panel, sets one static flag and loads a scene by build
    /// index. Free, Drift_Mode and Stunt_Mode all load index 4, so only the flag tells those three
    /// apart, while Career, Parking and Checkpoint load 3, 2 and 1.
    /// </summary>
    public void Free()
    {
        loading.SetActive(true);
        free = true;
        SceneManager.LoadScene(4);
    }

    public void Career()
    {
        loading.SetActive(true);
        career = true;
        SceneManager.LoadScene(3);
    }

    public void Parking()
    {
        loading.SetActive(true);
        Park = true;
        SceneManager.LoadScene(2);
    }

    public void Checkpoint()
    {
        loading.SetActive(true);
        checkpoint = true;
        SceneManager.LoadScene(1);
    }

    public void Drift_Mode()
    {
        loading.SetActive(true);
        Drift = true;
        SceneManager.LoadScene(4);
    }

    public void Stunt_Mode()
    {
        loading.SetActive(true);
        Stunt = true;
        SceneManager.LoadScene(4);
    }

    /// <summary>
    /// In each garage sub-panel pair, the opener slides garage out and its panel in with Move, and
    /// the _back handler restores them with MoveBack.
    /// </summary>
    public void Renk()
    {
        Move(garage, Renk_btn);
    }

    public void Renk_back()
    {
        MoveBack(garage, Renk_btn);
    }

    public void Jant()
    {
        Move(garage, Jant_btn);
    }

    public void Jant_back()
    {
        MoveBack(garage, Jant_btn);
    }

    public void Spoyler()
    {
        Move(garage, Spoyler_btn);
    }

    public void Spoyler_back()
    {
        MoveBack(garage, Spoyler_btn);
    }

    public void Decal()
    {
        Move(garage, Decal_btn);
    }

    public void Decal_back()
    {
        MoveBack(garage, Decal_btn);
    }

    public void Detail()
    {
        Move(garage, Detail_btn);
    }

    public void Detail_back()
    {
        MoveBack(garage, Detail_btn);
    }

    public void Camber()
    {
        Move(garage, Camber_btn);
    }

    public void Camber_back()
    {
        MoveBack(garage, Camber_btn);
    }

    public void Cam()
    {
        Move(garage, Cam_btn);
    }

    public void Cam_back()
    {
        MoveBack(garage, Cam_btn);
    }

    public void Suspansiyon()
    {
        Move(garage, Suspansiyon_btn);
    }

    public void Suspansiyon_back()
    {
        MoveBack(garage, Suspansiyon_btn);
    }

    public void Plaka()
    {
        Move(garage, Plaka_btn);
    }

    public void Plaka_back()
    {
        MoveBack(garage, Plaka_btn);
    }

    /// <summary>
    /// Each body color preset passes an index and RGBA bytes to SetColor, which tints mat and saves
    /// the index. The tuples must match Start's renk switch.
    /// </summary>
    public void R_0()
    {
        SetColor(0, mat, 255, 255, 255, 255);
    }

    public void R_1()
    {
        SetColor(1, mat, 50, 50, 50, 255);
    }

    public void R_2()
    {
        SetColor(2, mat, 255, 0, 0, 255);
    }

    public void R_3()
    {
        SetColor(3, mat, 0, 200, 0, 255);
    }

    public void R_4()
    {
        SetColor(4, mat, 0, 120, 200, 255);
    }

    public void R_5()
    {
        SetColor(5, mat, 255, 240, 0, 255);
    }

    public void R_6()
    {
        SetColor(6, mat, 0, 160, 140, 255);
    }

    public void R_7()
    {
        SetColor(7, mat, 255, 69, 0, 255);
    }

    public void R_8()
    {
        SetColor(8, mat, 255, 20, 147, 255);
    }

    public void R_9()
    {
        SetColor(9, mat, 209, 95, 208, 255);
    }

    public void R_10()
    {
        SetColor(10, mat, 139, 69, 19, 255);
    }

    /// <summary>
    /// The Cam presets go through SetCamColor on mat3 and save the index under renkCam. Alpha sets
    /// how opaque the tint is, from 50 at index 0 up to 150 at index 2.
    /// </summary>
    public void Cam_0()
    {
        SetCamColor(0, mat3, 255, 255, 255, 50);
    }

    public void Cam_1()
    {
        SetCamColor(1, mat3, 100, 100, 100, 80);
    }

    public void Cam_2()
    {
        SetCamColor(2, mat3, 0, 0, 0, 150);
    }

    public void Cam_3()
    {
        SetCamColor(3, mat3, 255, 255, 130, 50);
    }

    public void Cam_4()
    {
        SetCamColor(4, mat3, 255, 100, 100, 60);
    }

    public void Cam_5()
    {
        SetCamColor(5, mat3, 90, 75, 255, 60);
    }

    public void Cam_6()
    {
        SetCamColor(6, mat3, 0, 160, 140, 60);
    }

    public void Cam_7()
    {
        SetCamColor(7, mat3, 255, 69, 0, 60);
    }

    public void Cam_8()
    {
        SetCamColor(8, mat3, 255, 20, 147, 60);
    }

    public void Cam_9()
    {
        SetCamColor(9, mat3, 209, 95, 208, 60);
    }

    public void Cam_10()
    {
        SetCamColor(10, mat3, 139, 69, 19, 60);
    }

    /// <summary>
    /// Each wheel preset hides every style first, then shows the chosen array and saves its index
    /// under jant.
    /// </summary>
    public void J_0()
    {
        ResetJant();
        SetJant(j_0, 0);
    }

    public void J_1()
    {
        ResetJant();
        SetJant(j_1, 1);
    }

    public void J_2()
    {
        ResetJant();
        SetJant(j_2, 2);
    }

    public void J_3()
    {
        ResetJant();
        SetJant(j_3, 3);
    }

    public void J_4()
    {
        ResetJant();
        SetJant(j_4, 4);
    }

    public void J_5()
    {
        ResetJant();
        SetJant(j_5, 5);
    }

    public void J_6()
    {
        ResetJant();
        SetJant(j_6, 6);
    }

    public void J_7()
    {
        ResetJant();
        SetJant(j_7, 7);
    }

    public void J_8()
    {
        ResetJant();
        SetJant(j_8, 8);
    }

    public void J_9()
    {
        ResetJant();
        SetJant(j_9, 9);
    }

    public void J_10()
    {
        ResetJant();
        SetJant(j_10, 10);
    }

    /// <summary>
    /// Each spoyler preset hides the whole array with ResetArray, shows one entry and saves its
    /// index. The index literal and the array position must stay equal so that Start restores the
    /// same part.
    /// </summary>
    public void S_0()
    {
        ResetArray(spoyler);
        spoyler[0].SetActive(true);
        PlayerPrefs.SetInt("spoyler", 0);
    }

    public void S_1()
    {
        ResetArray(spoyler);
        spoyler[1].SetActive(true);
        PlayerPrefs.SetInt("spoyler", 1);
    }

    public void S_2()
    {
        ResetArray(spoyler);
        spoyler[2].SetActive(true);
        PlayerPrefs.SetInt("spoyler", 2);
    }

    public void S_3()
    {
        ResetArray(spoyler);
        spoyler[3].SetActive(true);
        PlayerPrefs.SetInt("spoyler", 3);
    }

    public void S_4()
    {
        ResetArray(spoyler);
        spoyler[4].SetActive(true);
        PlayerPrefs.SetInt("spoyler", 4);
    }

    public void S_5()
    {
        ResetArray(spoyler);
        spoyler[5].SetActive(true);
        PlayerPrefs.SetInt("spoyler", 5);
    }

    public void S_6()
    {
        ResetArray(spoyler);
        spoyler[6].SetActive(true);
        PlayerPrefs.SetInt("spoyler", 6);
    }

    public void S_7()
    {
        ResetArray(spoyler);
        spoyler[7].SetActive(true);
        PlayerPrefs.SetInt("spoyler", 7);
    }

    public void S_8()
    {
        ResetArray(spoyler);
        spoyler[8].SetActive(true);
        PlayerPrefs.SetInt("spoyler", 8);
    }

    public void S_9()
    {
        ResetArray(spoyler);
        spoyler[9].SetActive(true);
        PlayerPrefs.SetInt("spoyler", 9);
    }

    public void S_10()
    {
        ResetArray(spoyler);
        spoyler[10].SetActive(true);
        PlayerPrefs.SetInt("spoyler", 10);
    }

    /// <summary>
    /// The decal presets follow the spoyler pattern, using the decal array and key.
    /// </summary>
    public void D_0()
    {
        ResetArray(decal);
        decal[0].SetActive(true);
        PlayerPrefs.SetInt("decal", 0);
    }

    public void D_1()
    {
        ResetArray(decal);
        decal[1].SetActive(true);
        PlayerPrefs.SetInt("decal", 1);
    }

    public void D_2()
    {
        ResetArray(decal);
        decal[2].SetActive(true);
        PlayerPrefs.SetInt("decal", 2);
    }

    public void D_3()
    {
        ResetArray(decal);
        decal[3].SetActive(true);
        PlayerPrefs.SetInt("decal", 3);
    }

    public void D_4()
    {
        ResetArray(decal);
        decal[4].SetActive(true);
        PlayerPrefs.SetInt("decal", 4);
    }

    public void D_5()
    {
        ResetArray(decal);
        decal[5].SetActive(true);
        PlayerPrefs.SetInt("decal", 5);
    }

    public void D_6()
    {
        ResetArray(decal);
        decal[6].SetActive(true);
        PlayerPrefs.SetInt("decal", 6);
    }

    public void D_7()
    {
        ResetArray(decal);
        decal[7].SetActive(true);
        PlayerPrefs.SetInt("decal", 7);
    }

    public void D_8()
    {
        ResetArray(decal);
        decal[8].SetActive(true);
        PlayerPrefs.SetInt("decal", 8);
    }

    public void D_9()
    {
        ResetArray(decal);
        decal[9].SetActive(true);
        PlayerPrefs.SetInt("decal", 9);
    }

    public void D_10()
    {
        ResetArray(decal);
        decal[10].SetActive(true);
        PlayerPrefs.SetInt("decal", 10);
    }

    /// <summary>
    /// The detail presets follow the same pattern, using the detail array and key.
    /// </summary>
    public void Dt_0()
    {
        ResetArray(detail);
        detail[0].SetActive(true);
        PlayerPrefs.SetInt("detail", 0);
    }

    public void Dt_1()
    {
        ResetArray(detail);
        detail[1].SetActive(true);
        PlayerPrefs.SetInt("detail", 1);
    }

    public void Dt_2()
    {
        ResetArray(detail);
        detail[2].SetActive(true);
        PlayerPrefs.SetInt("detail", 2);
    }

    public void Dt_3()
    {
        ResetArray(detail);
        detail[3].SetActive(true);
        PlayerPrefs.SetInt("detail", 3);
    }

    public void Dt_4()
    {
        ResetArray(detail);
        detail[4].SetActive(true);
        PlayerPrefs.SetInt("detail", 4);
    }

    public void Dt_5()
    {
        ResetArray(detail);
        detail[5].SetActive(true);
        PlayerPrefs.SetInt("detail", 5);
    }

    public void Dt_6()
    {
        ResetArray(detail);
        detail[6].SetActive(true);
        PlayerPrefs.SetInt("detail", 6);
    }

    public void Dt_7()
    {
        ResetArray(detail);
        detail[7].SetActive(true);
        PlayerPrefs.SetInt("detail", 7);
    }

    public void Dt_8()
    {
        ResetArray(detail);
        detail[8].SetActive(true);
        PlayerPrefs.SetInt("detail", 8);
    }

    public void Dt_9()
    {
        ResetArray(detail);
        detail[9].SetActive(true);
        PlayerPrefs.SetInt("detail", 9);
    }

    public void Dt_10()
    {
        ResetArray(detail);
        detail[10].SetActive(true);
        PlayerPrefs.SetInt("detail", 10);
    }

    /// <summary>
    /// The front slider is applied to wheelCol 0 and 1, then the rear value is kept within limits
    /// tied to it. Two combinations reset the rear to 0.18 and run Slider_Right to apply and save
    /// it: front 0.065 or less with rear 0.185 or more, and front 0.245 or more with rear 0.185 or
    /// less. For example, front 0.05 with rear 0.2 becomes rear 0.18, and Slider_Right then
    /// triggers neither of its own cases.
    /// </summary>
    public void Slider_Left()
    {
        wheelCol[0].suspensionDistance = slid_left.value;
        wheelCol[1].suspensionDistance = slid_left.value;

        if (slid_left.value <= 0.065f && slid_right.value >= 0.185f)
        {
            slid_right.value = 0.18f;
            Slider_Right();
        }

        if (slid_left.value >= 0.245f && slid_right.value <= 0.185f)
        {
            slid_right.value = 0.18f;
            Slider_Right();
        }

        // The front value is saved last, after any rear correction, so both keys hold the adjusted
        // pair.
        PlayerPrefs.SetFloat("sus_on", slid_left.value);
    }

    /// <summary>
    /// This mirrors Slider_Left for wheelCol 2 and 3. Front 0.135 or less with rear 0.23 or more
    /// sets the front to 0.13, and front 0.065 or more with rear 0.065 or less sets it to 0.07; in
    /// either case Slider_Left reapplies and saves it. For example, front 0.2 with rear 0.05 gives
    /// front 0.07, which triggers neither Slider_Left case, so the calls end there.
    /// </summary>
    public void Slider_Right()
    {
        wheelCol[2].suspensionDistance = slid_right.value;
        wheelCol[3].suspensionDistance = slid_right.value;

        if (slid_left.value <= 0.135f &&  slid_right.value >= 0.23f)
        {
            slid_left.value = 0.13f;
            Slider_Left();
        }

        if (slid_left.value >= 0.065f && slid_right.value <= 0.065f)
        {
            slid_left.value = 0.07f;
            Slider_Left();
        }
        PlayerPrefs.SetFloat("sus_arka", slid_right.value);
    }

    /// <summary>
    /// The two front colliders are tilted about local Z by the slider value with opposite signs, so
    /// a value of 3 gives -3 degrees on wheelCol 0 and 3 degrees on wheelCol 1. Assigning the whole
    /// local rotation also zeroes X and Y.
    /// </summary>
    public void Slider_CamberFront()
    {
        wheelCol[0].transform.localEulerAngles = new Vector3(0, 0, -slid_camberFront.value);
        wheelCol[1].transform.localEulerAngles = new Vector3(0, 0, slid_camberFront.value);
        PlayerPrefs.SetFloat("camber_on", slid_camberFront.value);
    }

    /// <summary>
    /// This applies the same mirrored tilt to wheelCol 2 and 3 and saves it under camber_arka.
    /// </summary>
    public void Slider_CamberRear()
    {
        wheelCol[2].transform.localEulerAngles = new Vector3(0, 0, -slid_camberRear.value);
        wheelCol[3].transform.localEulerAngles = new Vector3(0, 0, slid_camberRear.value);
        PlayerPrefs.SetFloat("camber_arka", slid_camberRear.value);
    }

    /// <summary>
    /// Elements 0 to 3 of every style array are cleared, so with four entries per array no wheel is
    /// shown until SetJant picks one.
    /// </summary>
    private void ResetJant()
    {
        for (int i = 0; i < 4; i++)
        {
            j_0[i].SetActive(false);
            j_1[i].SetActive(false);
            j_2[i].SetActive(false);
            j_3[i].SetActive(false);
            j_4[i].SetActive(false);
            j_5[i].SetActive(false);
            j_6[i].SetActive(false);
            j_7[i].SetActive(false);
            j_8[i].SetActive(false);
            j_9[i].SetActive(false);
            j_10[i].SetActive(false);
        }
    }

    /// <summary>
    /// Every object in j is shown and i is saved under jant. The caller passes the array and the
    /// index together, so they must refer to the same style.
    /// </summary>
    private void SetJant(GameObject[] j, int i)
    {
        for (int ı = 0; ı < j.Length; ı++)
        {
            j[ı].SetActive(true);
        }
        PlayerPrefs.SetInt("jant", i);
    }

    /// <summary>
    /// Every entry is hidden; callers then show one, so only one part is visible at a time.
    /// </summary>
    private void ResetArray(GameObject[] arr)
    {
        for (int ı = 0; ı < arr.Length; ı++)
        {
            arr[ı].SetActive(false);
        }
    }

    /// <summary>
    /// Color32 takes bytes from 0 to 255 and maps them to the 0 to 1 range, so 50 becomes about
    /// 0.196. The index i is stored separately from the bytes and is not derived from them.
    /// </summary>
    private void SetColor(int i, Material mat,  byte i1, byte i2, byte i3, byte i4)
    {
        mat.SetColor("_DiffuseColor", new Color32(i1, i2, i3, i4));
        PlayerPrefs.SetInt("renk", i);
    }

    /// <summary>
    /// This works like SetColor but targets mat3's _Color property and the renkCam key.
    /// </summary>
    private void SetCamColor(int i, Material mat, byte i1, byte i2, byte i3, byte i4)
    {
        mat.SetColor("_Color", new Color32(i1, i2, i3, i4));
        PlayerPrefs.SetInt("renkCam", i);
    }

    /// <summary>
    /// Both tweens run together over one second with easeInOutExpo. The islocal flag makes the
    /// anchors' localPosition the targets, and Z is forced to 0.
    /// </summary>
    private void Move(GameObject left, GameObject center)
    {
        iTween.MoveTo(left.gameObject, iTween.Hash("islocal", true, "position", new Vector3(konum[0].localPosition.x, konum[0].localPosition.y, 0), "time", 1, "easeType", "easeInOutExpo"));
        iTween.MoveTo(center.gameObject, iTween.Hash("islocal", true, "position", new Vector3(konum[1].localPosition.x, konum[1].localPosition.y, 0), "time", 1, "easeType", "easeInOutExpo"));
    }

    /// <summary>
    /// As the counterpart of Move, this returns the first panel to konum[1] and sends the second to
    /// konum[2], with the same timing and easing.
    /// </summary>
    private void MoveBack(GameObject center, GameObject right)
    {
        iTween.MoveTo(center.gameObject, iTween.Hash("islocal", true, "position", new Vector3(konum[1].localPosition.x, konum[1].localPosition.y, 0), "time", 1, "easeType", "easeInOutExpo"));
        iTween.MoveTo(right.gameObject, iTween.Hash("islocal", true, "position", new Vector3(konum[2].localPosition.x, konum[2].localPosition.y, 0), "time", 1, "easeType", "easeInOutExpo"));
    }
}
