/*
 * Remembers an object's starting local X position and its 2D collider, so that an event can snap
 * it back to that X and turn the collider on again.
 */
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
        transform.localPosition = new Vector3(defLocalPositionX, transform.localPosition.y, transform.localPosition.z);
        BoxCollider2D.enabled = true;
    }
}
