/*
 * Shows the picture of a newly got item in the hidden ItemDialog and hides it again, setting
 * UtilTouch.isDialogView so that stage touches stop while the dialog is open; Start finds the
 * dialog and image and must run before OpenDialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemDialogManager : MonoBehaviour
{
    GameObject ItemDialogObj;
    Image ItemImage;

    void Start()
    {
        ItemDialogObj = transform.Find("ItemDialog").gameObject;
        ItemImage = ItemDialogObj.transform.Find("ItemImage").GetComponent<Image>();
    }

    //手に入れたアイテムを見せる
    public void OpenDialog(int ItemNum)
    {
        ItemImage.sprite = Resources.Load<Sprite>("Item/" + ItemNum);
        ItemDialogObj.SetActive(true);
        UtilTouch.isDialogView = true;
    }

    public void CloseDialog()
    {
        ItemDialogObj.SetActive(false);
        UtilTouch.isDialogView = false;
    }
}
