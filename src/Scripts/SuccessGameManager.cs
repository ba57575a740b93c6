/*
 * Shows the success screen: Start finds the hidden Background, the BackgroundImage's CanvasGroup
 * and the ContentSuccessImage, and DoSuccess puts texture FinishContent/num into that image, then
 * shows the background and makes the group opaque and clickable.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuccessGameManager : MonoBehaviour
{
    CanvasGroup SuccessCanvasGroup;
    GameObject SuccessBackgroundObj;
    Image ContentSuccessImage;

    void Start()
    {
        SuccessBackgroundObj = transform.Find("Background").gameObject;

        GameObject SuccessBackgroundImageObj = transform.Find("BackgroundImage").gameObject;
        SuccessCanvasGroup = SuccessBackgroundImageObj.GetComponent<CanvasGroup>();
        ContentSuccessImage = SuccessBackgroundImageObj.transform.Find("ContentSuccessImage").GetComponent<Image>();
    }

    public void DoSuccess(int num)
    {
        //テクスチャから成功画像のスプライトを作る
        Texture2D texture2dGet = Resources.Load("FinishContent/" + num) as Texture2D;
        // If nothing is found at that path, the as cast leaves null and reading its width throws.
        ContentSuccessImage.sprite = Sprite.Create(texture2dGet, new Rect(0, 0, texture2dGet.width, texture2dGet.height), Vector2.zero);

        SuccessBackgroundObj.SetActive(true);
        SuccessCanvasGroup.blocksRaycasts = true;
        SuccessCanvasGroup.interactable = true;
        SuccessCanvasGroup.alpha = 1f;
    }
}
