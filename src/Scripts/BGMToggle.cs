/*
 * Drives a pair of child toggles that turn background music on and off. Start ticks the toggle
 * that matches the saved IsBGMOn value, treating a missing key as on, and looks up the persistent
 * BGMManager object by name. Later toggle changes save the choice and start or stop playback.
 */
using UnityEngine;
using UnityEngine.UI;

public class BGMToggle : MonoBehaviour
{
    Toggle OnToggle;
    Toggle OffToggle;
    GameObject BGMManagerObj;

    [SerializeField] PlaySound PlaySound;
    [SerializeField] AudioClip ClickSound;

    // Start is called before the first frame update
    void Start()
    {
        GameObject OnToggleObj = transform.Find("OnToggle").gameObject;
        GameObject OffToggleObj = transform.Find("OffToggle").gameObject;

        OnToggle = OnToggleObj.GetComponent<Toggle>();
        OffToggle = OffToggleObj.GetComponent<Toggle>();


        if (PlayerPrefs.HasKey("IsBGMOn"))//keyの有無
        {
            //0はFalse 1はTrue
            if (PlayerPrefs.GetInt("IsBGMOn") == 1)
            {
                OnToggle.isOn = true;
            }
            else//1ではない(である場合は0)
            {
                OffToggle.isOn = true;
            }
        }
        else//ゲーム未起動時
        {
            OnToggle.isOn = true;
        }

        BGMManagerObj = GameObject.Find("BGMManager");
    }

    /// <summary>
    /// Reads OnToggle rather than the isOn argument, so either toggle raising the event gives the
    /// same result. Only the switch to on plays the click sound.
    /// </summary>
    public void OnValueChanged(bool isOn)
    {
        if (OnToggle.isOn)//オン
        {
            PlayerPrefs.SetInt("IsBGMOn", 1);
            PlaySound.Play(ClickSound);
            if (BGMManagerObj != null)//変なところから飛んできた場合はBGMが動かない問題に対処
            {
                BGMManager.PlayBGM();
            }
        }
        else
        {
            PlayerPrefs.SetInt("IsBGMOn", 0);
            if (BGMManagerObj != null)//変なところから飛んできた場合はBGMが動かない問題に対処
            {
                BGMManager.StopBGM();
            }
        }
    }
}
