/*
 * Opens and closes a settings panel that slides in while the game is paused. Opening freezes time,
 * flags that a dialog is shown and slides the panel to the origin, and only then makes it
 * interactive. Closing resumes time, turns off input at once and slides the panel up before hiding
 * the backdrop and clearing the flag.
 */
using UnityEngine;
using DG.Tweening;

public class ConfigButton : MonoBehaviour
{
    public GameObject ConfigCanvasObj;
    GameObject BackgroundObj;
    GameObject BackgroundImageObj;
    CanvasGroup CanvasGroup;

    [SerializeField] PlaySound PlaySound;
    [SerializeField] AudioClip ClickSound;

    // Start is called before the first frame update
    void Start()
    {
        BackgroundObj = ConfigCanvasObj.transform.Find("Background").gameObject;//return type : Transform
        BackgroundImageObj = ConfigCanvasObj.transform.Find("BackgroundImage").gameObject;

        CanvasGroup = BackgroundImageObj.GetComponent<CanvasGroup>();
    }

    //設定を見せる時
    public void ViewConfig()
    {
        Time.timeScale = 0; //動作停止
        UtilTouch.isDialogView = true;
        BackgroundObj.SetActive(true);
        // SetUpdate(true) runs the tween on unscaled time; with timeScale at 0 it would otherwise
        // never advance.
        BackgroundImageObj.transform.DOMove(new Vector2(0, 0), 0.4f)
            .SetUpdate(true)
            .OnComplete(() =>
            {
                CanvasGroup.interactable = true;
            });
        PlaySound.Play(ClickSound);
    }

    public void HideConfig()
    {
        Time.timeScale = 1; //動作再開
        CanvasGroup.interactable = false;
        BackgroundImageObj.transform.DOMove(new Vector2(0, 13), 0.4f)
            .SetUpdate(true)
            .OnComplete(() =>
        {
            BackgroundObj.SetActive(false);
            UtilTouch.isDialogView = false;
        });
        PlaySound.Play(ClickSound);
    }
}
