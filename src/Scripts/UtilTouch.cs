/*
 * On each primary press, finds the collider under the pointer in world space and hands its object
 * to the stage; the static flags, set by stages and dialogs, switch this off.
 */
using ASI;
using UnityEngine;

public class UtilTouch : MonoBehaviour
{
    public static bool isEnabled = true;
    public static bool isDialogView = false;

    [SerializeField] StageManager StageManager;

    void Update()
    {
        if (!isEnabled || isDialogView) return;//ダイアログ中は触れない

        if (Input.GetMouseButtonDown(0))
        {
            Collider2D TouchColl = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            if (TouchColl != null)
            {
                StageManager.TouchObject(TouchColl.gameObject);
            }
        }
    }
}
