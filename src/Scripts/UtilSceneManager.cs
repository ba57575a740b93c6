/*
 * Coroutine that starts an asynchronous scene load and resumes only when the load is done.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class UtilSceneManager
{
    //非同期で読み込んで終わるまで待つ
    public static IEnumerator COLoadScene(string sceneName)
    {
        AsyncOperation async = SceneManager.LoadSceneAsync(sceneName);
        yield return async;
    }
}
