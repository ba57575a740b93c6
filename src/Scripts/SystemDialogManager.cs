/*
 * Opens and closes the DeleteSaveDialog child, which Start must find first; DeleteSave wipes every
 * PlayerPrefs key before closing it, while CloseDialog only closes it.
 */
using UnityEngine;

public class SystemDialogManager : MonoBehaviour
{
    GameObject DeleteSaveDialogObj;

    void Start()
    {
        DeleteSaveDialogObj = transform.Find("DeleteSaveDialog").gameObject;
    }

    public void OpenDialogDeleteSave()
    {
        DeleteSaveDialogObj.SetActive(true);
    }

    //はい
    public void DeleteSave()
    {
        PlayerPrefs.DeleteAll();
        DeleteSaveDialogObj.SetActive(false);
    }

    //いいえ
    public void CloseDialog()
    {
        DeleteSaveDialogObj.SetActive(false);
    }
}
