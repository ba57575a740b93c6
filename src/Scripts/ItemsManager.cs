/*
 * Keeps held items as HaveItemN children with the item's sprite and a 1 by 1 collider, so touches
 * reach StageManager.TouchObject by name; N only counts up, and the dictionary maps it back to the
 * item number that GetItemNum returns.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemsManager : MonoBehaviour
{
    int HaveItemCount = 0;
    Dictionary<int, int> ItemNumDic = new Dictionary<int, int>();//HaveItemの番号→アイテム番号

    //p[0]:アイテム番号 p[1]:置く位置(なければ空いている一番左)
    public void SetItem(int[] p)
    {
        int PosX = 0;
        // With no position given, the lowest free x from 0 up is taken: children at 0 and 2 give
        // 1.
        if (1 < p.Length)
        {
            PosX = p[1];
        }
        else
        {
            while (IsUsedPos(PosX)) PosX++;
        }

        GameObject HaveItemObj = new GameObject("HaveItem" + HaveItemCount);
        HaveItemObj.transform.SetParent(transform);
        HaveItemObj.transform.localPosition = new Vector3(PosX, 0f, 0f);
        HaveItemObj.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Item/" + p[0]);
        HaveItemObj.AddComponent<BoxCollider2D>().size = new Vector2(1f, 1f);
        ItemNumDic[HaveItemCount] = p[0];
        HaveItemCount++;
    }

    bool IsUsedPos(int PosX)
    {
        foreach (Transform HaveItem in transform)
        {
            if ((int)HaveItem.localPosition.x == PosX) return true;
        }
        return false;
    }

    public int GetItemNum(int HaveItemIndex)
    {
        return ItemNumDic[HaveItemIndex];
    }
}
