/*
 * Receives the interstitial ad's show result and only writes it to the log.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour
{
    //インタースティシャル広告の結果
    public void HandleInterStitialShowResult(ShowResult result)
    {
        Debug.Log("InterStitial: " + result);
    }
}
