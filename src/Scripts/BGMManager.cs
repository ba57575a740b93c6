/*
 * Keeps one background-music player alive across scene loads and exposes static play and stop
 * calls. The first instance stores its AudioSource in static fields and survives scene loads. Its
 * Start then plays music unless the saved IsBGMOn value is 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BGMManager : MonoBehaviour
{
    //他のScriptからBGMManagerを参照することがあるかもしれないので
    public static GameObject BGMManagerObj;
    

    static AudioSource BGMAudioSource;

    private void Awake()
    {
        //既に同じのがあったら何もしない（シーンがリロードされてもBGM連続再生されるように）
        if (BGMManagerObj != null)
        {
            // A later copy still runs Start, which calls PlayBGM on the first instance's source;
            // PlayBGM skips music that is already playing.
            return;
        }

        BGMAudioSource = GetComponent<AudioSource>();//BGMならBGM用のAudioSourceを取るのが通常
        BGMManagerObj = gameObject;
        DontDestroyOnLoad(gameObject);//絶対なくならないように
    }

    private void Start()
    {
        if (PlayerPrefs.HasKey("IsBGMOn"))//keyの有無
        {
            //0はFalse 1はTrue
            if (PlayerPrefs.GetInt("IsBGMOn") == 1)
            {
                PlayBGM();
            }
        }
        else//ゲーム未起動時
        {
            PlayBGM();
        }
    }

    //static修飾子はクラス名からアクセスするために付ける
    public static void PlayBGM()
    {
        if (!BGMAudioSource.isPlaying)//再生していないのであったら
        {
            BGMAudioSource.Play();
        }
    }

    public static void StopBGM()
    {
        if (BGMAudioSource.isPlaying)//再生しているものがあったら
        {
            BGMAudioSource.Stop();
        }
    }


}
