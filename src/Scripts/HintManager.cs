/*
 * Moves the HintContentButton child to one of four fixed local positions, picked by index 0 to 3;
 * any other index throws.
 */
using UnityEngine;

public class HintManager : MonoBehaviour
{
    //ヒントボタンを置ける位置
    Vector2[] HintContentButtonPosList = { new Vector2(-3f, 5.5f), new Vector2(3f, 5.5f), new Vector2(-3f, -5.5f), new Vector2(3f, -5.5f) };

    public void SetHintContentButtonPos(int pos)
    {
        transform.Find("HintContentButton").localPosition = HintContentButtonPosList[pos];
    }
}
