/*
 * Shows the failure panel and restarts the current scene. Start must run first, because it caches
 * the loading-screen and failure-panel canvas groups, the result image and the GameManager found
 * under GameContent. DoFailed fills the image from a numbered resource and makes the panel visible
 * and clickable. Restart may show an interstitial ad, then fades in the loading screen and reloads
 * the active scene once the fade ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class FailedGameManager : MonoBehaviour
{
    public GameObject LoadingObj;
    CanvasGroup LoadingCanvasGroup;

    CanvasGroup FailedCanvasGroup;
    GameObject FailedBackgroundObj;
    Image ContentFailedImage;

    GameManager GameManager;

    [SerializeField] PlaySound PlaySound;
    [SerializeField] AudioClip FailedTin;

    void Start()
    {
        LoadingCanvasGroup = LoadingObj.GetComponent<CanvasGroup>();//ロード画面のキャンバスグループを作る

        //失敗コンテンツのキャンバスグループ
        FailedBackgroundObj = transform.Find("Background").gameObject;

        GameObject FailedBackgroundImageObj = transform.Find("BackgroundImage").gameObject;
        FailedCanvasGroup = FailedBackgroundImageObj.GetComponent<CanvasGroup>();

        GameObject ContentFailedImageObj = FailedBackgroundImageObj.transform.Find("ContentFailedImage").gameObject;
        ContentFailedImage = ContentFailedImageObj.GetComponent<Image>();

        GameObject GameContentObj = GameObject.Find("GameContent");
        Transform GameManagerObj = GameContentObj.transform.Find("GameManager");
        GameManager = GameManagerObj.GetComponent<GameManager>();
    }

    /// <summary>
    /// num picks the resource path: for example, 3 loads FinishContent/3. The sprite covers the
    /// whole texture, with its pivot at the bottom-left corner.
    /// </summary>
    public void DoFailed(int num)
    {
        //テクスチャを取得
        Texture2D texture2dGet = Resources.Load("FinishContent/" + num) as Texture2D;

        //取得したテクスチャから失敗画像のスプライトを作る
        ContentFailedImage.sprite = Sprite.Create(texture2dGet, new Rect(0, 0, texture2dGet.width, texture2dGet.height), Vector2.zero);

        FailedBackgroundObj.SetActive(true);
        FailedCanvasGroup.blocksRaycasts = true;
        FailedCanvasGroup.interactable = true;
        FailedCanvasGroup.alpha = 1f;
        PlaySound.Play(FailedTin);
    }

    public void Restart()
    {
        // Blocking raycasts on the loading screen at once stops further taps during the fade.
        LoadingCanvasGroup.blocksRaycasts = true;
        Resources.UnloadUnusedAssets();//_Globalスクリプト内のTex削除(いまはTex無し)

        // The counter rises only while an ad is ready, so the ad shows on the 1st and 6th ready
        // restarts, when the count is 0 and then 5.
        if (Advertisement.IsReady("interstitialVideo"))
        {
            //広告カウントが5の倍数(0,5,10,15...)の時に広告を表示
            if (_Global._Common.AdInterStitialCount % 5 == 0)
            {
                ShowOptions options = new ShowOptions
                {
                    resultCallback = GameManager.HandleInterStitialShowResult
                };
                Advertisement.Show("interstitialVideo", options);
            }
            _Global._Common.AdInterStitialCount += 1;
        }

        // The fade runs on unscaled time, so it still plays while time is paused; the reload
        // starts only after the screen is fully covered.
        LoadingCanvasGroup.DOFade(1f, 0.2f)
            .SetUpdate(true)
            .OnComplete(() =>
            {
                StartCoroutine(UtilSceneManager.COLoadScene(SceneManager.GetActiveScene().name));
            });

    }

}
