using UnityEngine;

public class ActionInViewManager : MonoBehaviour
{
    BoxCollider2D BoxCollider2D;
    float defLocalPositionX;

    void Start()
    {
        defLocalPositionX = transform.localPosition.x;
        BoxCollider2D = gameObject.GetComponent<BoxCollider2D>();
    }

    /// <summary>
    /// アクションイベントの状態を初期化するときに関数イベントで使う
    /// </summary>
    public void SetPosition()
    {
        transform.position = new Vector3(defLocalPositionX, transform.position.y, transform.position.z);
        BoxCollider2D.enabled = true;
    }
}
