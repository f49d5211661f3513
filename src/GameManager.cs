/*
 * Runs one parking level. While resultPending is true, Update checks whether the car sits still
 * within degree of the finish object, has crashed, or has run out of time, and shows the finish or
 * game-over panel. The time limit comes from a DestroyPin's timer, or is 90 seconds when there is
 * none, and timeLeft decides the stars. Both endings call Reset and clear resultPending; the
 * buttons reload scenes or advance Level_Park.selectedLeveL_park.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
public class GameManager : MonoBehaviour {
    public GameObject car;
    public Button win;
    /// <summary>
    /// Seconds the bar takes to empty: 90, unless a DestroyPin in the scene sets it.
    /// </summary>
    private float timer = 90f;
    private float timeLeft ;
    /// <summary>
    /// Largest allowed distance from the finish on each of x and z; height is not checked.
    /// </summary>
    public float degree = 0.8f;
    public GameObject Gameover;
    public GameObject Levelfinish;
    public GameObject Control;
    bool zamanDevam;
    public Image time;
    public Text reason;
    public GameObject[] stars;

    public GameObject cam_Mirror;
    public GameObject image_Mirror;
    /// <summary>
    /// Static, so it outlives a scene reload; while a finish object exists, FinishControl
    /// overwrites it before LevelFinish reads it each frame.
    /// </summary>
    private static bool EndGameState = false;

    private float deltaX, deltaZ;
    private Rigidbody carRigidbody;
    private GameObject finish;
    private bool resultPending;
    private DestroyPin dp;
    private int rnd;
    void Start () {
        carRigidbody  = car.GetComponent<Rigidbody> ();
       
        resultPending = true;
        finish = GameObject.Find("finish");
        zamanDevam=true;
        dp = FindObjectOfType<DestroyPin>();

        if(dp == null)
            {
                timer = 90f;
                timeLeft = 90f;
            }
            else
            {
                timeLeft = dp.timer;
                timer = dp.timer;
            }
        // Integer Range excludes the top, so rnd is 0 or 1 and the game-over interstitial shows
        // about half the time.
        rnd = Random.Range(0, 2);
    }
	
	void Update () {
        if (resultPending)
        {
            FinishControl();
        
            LevelFinish();
            GameOver();
        }
        if(zamanDevam==true)
        {
         // With timer 90 the bar loses 1/90 per second, so a full bar empties in 90 seconds and
         // GameOver then fires.
         time.fillAmount -= 1 / timer * Time.deltaTime;
         // This, not the bar, decides the star count.
         timeLeft -= Time.deltaTime;
        }
        
    }

    void FinishControl()
    {
       
        if (finish == null)
            return;


        deltaX = Mathf.Abs(car.transform.position.x - finish.transform.position.x);
        deltaZ = Mathf.Abs(car.transform.position.z - finish.transform.position.z);

        // With degree 0.8, offsets of 0.5 on x and 0.7 on z count as parked; 0.9 on either axis
        // does not.
        if (deltaX < degree && deltaZ < degree)
        {
            EndGameState = true;
        }
        else
        {
            EndGameState = false;
        }
    }

    void GameOver()
    {
        // Either the crash flag or an empty bar ends the level; the crash reason wins when both
        // hold.
        if (CollisionDetect.gameOver == true || time.fillAmount <= 0)
        {
            Reset();
            
            Gameover.SetActive(true);
            if(CollisionDetect.gameOver == true)
            reason.text = "Crashed";
            else
            reason.text = "Time Is Up";
            if(rnd == 1)
                AdmobManager.InsterstitialGoster();
            resultPending = false;

        }
    }

    void LevelFinish()
    {
        if (EndGameState == true)
        {
            // The car must also be almost stopped, so driving across the finish does not end the
            // level.
            if (carRigidbody.velocity.magnitude < 0.1f)
            {
                Reset();

                Levelfinish.SetActive(true);

                // Over 20 seconds left gives 3 stars, over 6 gives 2, otherwise 1; 15 left gives
                // 2. Stored under "p_" plus the level index for star and lock screens; a replay
                // keeps the best count.
                if (timeLeft > 20)
                {
                    PlayerPrefs.SetInt("p_" + Level_Park.selectedLeveL_park, 3);
                    stars[2].SetActive(true);
                }
                else if (timeLeft > 6)
                {
                    PlayerPrefs.SetInt("p_" + Level_Park.selectedLeveL_park, Mathf.Max(2, PlayerPrefs.GetInt("p_" + Level_Park.selectedLeveL_park, 0)));
                    stars[1].SetActive(true);
                }
                else
                {
                    PlayerPrefs.SetInt("p_" + Level_Park.selectedLeveL_park, Mathf.Max(1, PlayerPrefs.GetInt("p_" + Level_Park.selectedLeveL_park, 0)));
                    stars[0].SetActive(true);
                }
                Debug.Log("finished time " + timeLeft);
                resultPending = false;
            }

        }


    }

    /// <summary>
    /// Zeroes the shared steering and pedal inputs so none carry over, then hides the controls and
    /// mirror views behind the result panel.
    /// </summary>
    void Reset()
    {
        steer.wheelAngle = 0;
        EVP.VehicleStandardInput.gaz = 0;
        EVP.VehicleStandardInput.fren = 0;
        EVP.VehicleStandardInput.elFreni = 0;
        Control.SetActive(false);

        cam_Mirror.SetActive(false);
        image_Mirror.SetActive(false);
    }

    public void NetConnetWin()
    {
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            win.interactable = false;
        }
        else
        {
            AdmobManager.RewardedReklamGoster(RewardedReklamGosterildimiWin);
        }
    }
    /// <summary>
    /// Rewarded-ad callback: turns the game over into a finish and stores one star, unless the
    /// level already has more.
    /// </summary>
    public void RewardedReklamGosterildimiWin(Reward odul)
    { 
        Reset();
        Levelfinish.SetActive(true);
        PlayerPrefs.SetInt("p_" + Level_Park.selectedLeveL_park, Mathf.Max(1, PlayerPrefs.GetInt("p_" + Level_Park.selectedLeveL_park, 0)));
        stars[0].SetActive(true);
        Gameover.SetActive(false);

    }
    public void Menu()
    {
        SceneManager.LoadScene(0);
    }

    public void LevelSelect()
    {
        SceneManager.LoadScene(2);
    }


    public void Restart()
    {

        // Reloading clears this component's state, but the static level index persists, which
        // NextLevel relies on.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void NextLevel()
    {
        // Index 39 is the fortieth level; finishing it returns to scene 0 instead of advancing.
        if(Level_Park.selectedLeveL_park == 39)
        {
            SceneManager.LoadScene(0);
        }
        else
        {
            Level_Park.selectedLeveL_park++;
            Restart();
        }
    }
}
