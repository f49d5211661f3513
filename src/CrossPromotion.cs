using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

[System.Serializable]
public class CrossPromotion_Game
{
    public bool showPromo;
    public string id;
    public string name;
    public string playStoreID;
    public string appStoreID;
    public string btnText;
    public bool isReward;
    public int rewardAmount;
    public string image;
}
public class CrossPromotion : MonoBehaviour
{
    public GameObject Panel_CrossPromotion;
    public RawImage Image_Background;
    public Text buttonText;

    public string jsonRawURL = string.Empty;

    private string gameId = string.Empty;
    private string global_playStoreID = string.Empty;
    private string global_appStoreID = string.Empty;
    private string imagePath = string.Empty;
    private string imageDirectory = string.Empty;
    private bool isReward;
    private int rewardAmount;
    void Start()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("Error. Check internet connection!");
        }
        else
        {
            StartCoroutine(Load_CrossPromotion());
        }
    }

    public IEnumerator Load_CrossPromotion()
    {
        Debug.Log("Initilize Cross Promotion...");

        WWW wwwJSON = new WWW(jsonRawURL);

        yield return wwwJSON;
        if (wwwJSON.error != null) // get error message
        {
            Debug.LogWarning("Load json file error: " + wwwJSON.error);
        }
        else // No error
        {                                                
            // parse the json                   
            string crossPromotionJSON = wwwJSON.text;
            CrossPromotion_Game game = ParseJSON_ToGame(crossPromotionJSON);

            if (game != null && game.showPromo == false)
            {
                Debug.Log("show promo false, breaking");
                yield break;
            }

            if(game == null)
            {
                Debug.LogWarning("JSON Parsing returned null");
            }
            else
            {
                Debug.Log("Parsed game id: " + game.id);

                gameId = game.id;
                global_appStoreID = game.appStoreID;
                global_playStoreID = game.playStoreID;
                buttonText.text = game.btnText;
                rewardAmount = game.rewardAmount;
                isReward = game.isReward;

                Debug.Log("name: " + game.name);

                if (PlayerPrefs.GetInt(gameId) == 1)
                {
                    Debug.Log("this game is showed to this user, returning");
                    yield break;
                }
                else if(PlayerPrefs.GetInt(gameId) == 2)
                {
                    Debug.Log("user closed this game, show sometimes");
                    int rnd = Random.Range(0,3);
                    if(rnd == 1)
                    {
                        StartCoroutine(DisplayCrossPromotion(game));
                    }
                }
                else
                {
                    StartCoroutine(DisplayCrossPromotion(game));
                }
                
            }
        }
    }

    CrossPromotion_Game ParseJSON_ToGame(string json)
    {
        CrossPromotion_Game game = JsonUtility.FromJson<CrossPromotion_Game>(json);

        if (game != null)
        return game;

        Debug.LogWarning("Cannot serialize json to object");      
        return null;
    }

    IEnumerator DisplayCrossPromotion(CrossPromotion_Game game)
    {
        string image_url = game.image;

        if (File.Exists(GetImagePath(game.name)))
        {
            byte[] byteArray = File.ReadAllBytes(GetImagePath(game.name));
            Texture2D texture = new Texture2D(8,8);
            texture.LoadImage(byteArray);
            Image_Background.texture = texture;
            Debug.Log("using cached image");
        }
        else
        {
            // dowload texture and assign to raw image
            WWW imageRequest = new WWW(image_url);
            yield return imageRequest;
            if (imageRequest.error != null) // get error message
            {
                Debug.LogWarning("Cannot load image: " + imageRequest.error);
                isFirstOpen = false;
                yield break;
            }
            else // No error
            {
                Texture2D texture = imageRequest.texture;
                
                // Cache image
                Image_Background.texture = texture;
                byte[] bytes = texture.EncodeToJPG();

                if (!Directory.Exists(GetImageDirectory))
                {
                    Directory.CreateDirectory(GetImageDirectory);
                }

                File.WriteAllBytes(GetImagePath(game.name), bytes);
            }
            Debug.Log("first download image");
        }

        if(!isFirstOpen)
        Panel_CrossPromotion.SetActive(true);
        isFirstOpen = false;

    }
    static bool isFirstOpen = true;
    private string GetImageDirectory
    {
        get
        {
            return imageDirectory = Application.persistentDataPath + "/Northwind Studio";
        }
    }

    private string GetImagePath(string name)
    {
        return string.Format("{0}/{1}.jpg", GetImageDirectory, Path.GetFileName(name));
    }

    public void OpenPlatformStore()
    {
#if UNITY_ANDROID
        Application.OpenURL(global_playStoreID);
#endif

#if UNITY_IOS
        Application.OpenURL(global_appStoreID);
#endif

        PlayerPrefs.SetInt(gameId, 1);
        Panel_CrossPromotion.SetActive(false);

        if(isReward)
        {
            StartCoroutine(WaitAndGivePrize());
        }
    }

    public void CloseCrossPromotion()
    {
        Panel_CrossPromotion.SetActive(false);
        PlayerPrefs.SetInt(gameId, 2);
    }

    IEnumerator WaitAndGivePrize()
    {
        yield return new WaitForSeconds(2f);
    }
}
