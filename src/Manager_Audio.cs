using UnityEngine;
using UnityEngine.UI;
public class Manager_Audio : MonoBehaviour
{
    public GameObject Audios;
    public Slider audioMusicSlider;
    public float vol;
    private float fadeVolume;
    void Update()
    {
        vol = audioMusicSlider.value;
        // Fades music in at 0.02 per second up to the slider value; 0.5 takes 25 seconds. A slider
        // moved below the music's volume brings it down at once.
        if (fadeVolume <= vol)
        {
            Audios.GetComponent<AudioSource>().volume = fadeVolume;
            fadeVolume += 0.02f * Time.deltaTime;
        }
        else
            Audios.GetComponent<AudioSource>().volume = vol;
    }
}
