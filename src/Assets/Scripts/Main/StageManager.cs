/*
 * Base for a stage: Awake resets the static touch flags, takes the item, dialog, hint, failed and
 * success managers from the scene, and then runs the setup steps. UtilTouch then hands each
 * touched object to TouchObject. A HaveItemN name goes to the subclass's SetActionInView, or
 * clears the selection if item N is already selected. An ActionN_ name calls StartAction with N,
 * plus the selected item's index and number after the selection is cleared. SlideLeft and
 * SlideRight bring one half of the stage or the other into view.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ASI
{
    public abstract class StageManager : MonoBehaviour
    {
        public float stageWidth;
        public string stageName;
        public int StageSlideButtonType;
        public bool isUpdateStop = false;
        public List<int> ItemHistoryList = new List<int>();
        public int selectedViewItemIndex = -1;//-1は未選択

        [SerializeField] protected GameObject ItemsObj;
        [SerializeField] protected PlaySound PlaySound;
        [SerializeField] protected AudioClip GetItemSound;

        protected ItemsManager ItemsManager;
        protected ItemDialogManager ItemDialogManager;
        protected HintManager HintManager;
        protected FailedGameManager FailedGameManager;
        protected SuccessGameManager SuccessGameManager;

        GameObject SlideLeftButtonObj;
        GameObject SlideRightButtonObj;

        protected virtual void Awake()
        {
            //シーンがリロードされても触れるように
            UtilTouch.isEnabled = true;
            UtilTouch.isDialogView = false;
            stageName = GetType().Name;

            ItemsManager = ItemsObj.GetComponent<ItemsManager>();
            ItemDialogManager = GameObject.Find("ItemDialogCanvas").GetComponent<ItemDialogManager>();
            HintManager = GameObject.Find("HintCanvas").GetComponent<HintManager>();
            FailedGameManager = GameObject.Find("FailedCanvas").GetComponent<FailedGameManager>();
            SuccessGameManager = GameObject.Find("SuccessCanvas").GetComponent<SuccessGameManager>();

            SetStageIndividual();
            SetStageIndividualMissionAfter();
        }

        protected virtual void SetStageIndividual()
        {
            // The slide buttons are found through the stage's parent, so the stage must sit beside
            // SlideButton; for any type other than 1, their active states stay as the scene made
            // them.
            SlideLeftButtonObj = transform.parent.Find("SlideButton/SlideLeftButton").gameObject;
            SlideRightButtonObj = transform.parent.Find("SlideButton/SlideRightButton").gameObject;
            if (StageSlideButtonType == 1)//右半分から始まる
            {
                SlideLeftButtonObj.SetActive(true);
                SlideRightButtonObj.SetActive(false);
            }
        }

        protected abstract void SetStageIndividualMissionAfter();

        public abstract void StartAction(params int[] param);

        protected abstract void SetActionInView(int ItemIndex, int ItemVal);

        //左半分を見せる
        public void SlideLeft()
        {
            transform.position = new Vector2(0f, 0f);
            SlideLeftButtonObj.SetActive(false);
            SlideRightButtonObj.SetActive(true);
        }

        //右半分を見せる
        public void SlideRight()
        {
            // Moving half the width to the left shows the right half: with stageWidth 14.4 the
            // stage goes to x -7.2, so the right half's middle at 7.2 lands at 0.
            transform.position = new Vector2(-stageWidth / 2, 0f);
            SlideLeftButtonObj.SetActive(true);
            SlideRightButtonObj.SetActive(false);
        }

        protected void HideActionInView()
        {
            selectedViewItemIndex = -1;
        }

        //使ったアイテムより右のアイテムを一つ左に詰める
        protected void SlideLeftItem(GameObject HaveItem)
        {
            // Only items strictly to the right of the used one move, one unit left each: of items
            // at 0, 1 and 2, using the one at 1 moves the one at 2 to 1.
            foreach (Transform Item in ItemsObj.transform)
            {
                if (Item.localPosition.x > HaveItem.transform.localPosition.x)
                {
                    Item.localPosition = new Vector3(Item.localPosition.x - 1, Item.localPosition.y, Item.localPosition.z);
                }
            }
        }

        //UtilTouchから触ったものが来る
        public void TouchObject(GameObject TouchObj)
        {
            string ObjName = TouchObj.name;
            if (ObjName.StartsWith("HaveItem"))
            {
                // HaveItem3 gives 3, the key ItemsManager holds for that item; a suffix that is
                // not a number throws.
                int ItemIndex = int.Parse(ObjName.Substring("HaveItem".Length));
                if (selectedViewItemIndex == ItemIndex)//選択中ならやめる
                {
                    HideActionInView();
                }
                else
                {
                    SetActionInView(ItemIndex, ItemsManager.GetItemNum(ItemIndex));
                }
            }
            else if (ObjName.StartsWith("Action") && ObjName.Contains("_"))
            {
                // Action12_Scop gives Substring(6, 2), so 12; ActionInView has no underscore and
                // is ignored.
                int ActionNum = int.Parse(ObjName.Substring("Action".Length, ObjName.IndexOf('_') - "Action".Length));
                if (selectedViewItemIndex == -1)
                {
                    StartAction(ActionNum);
                }
                else//選択中のアイテムを使う
                {
                    // The index is kept before HideActionInView resets the selection to -1.
                    int ItemIndex = selectedViewItemIndex;
                    HideActionInView();
                    StartAction(ActionNum, ItemIndex, ItemsManager.GetItemNum(ItemIndex));
                }
            }
        }
    }
}
