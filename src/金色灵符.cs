/*
 * On touch by "玩家" or "敌人1", shrinks that object to 0.7 of its scale on every axis (e.g. 128 to
 * 89.6), then hides the parent. Repeated pickups compound.
 */
using UnityEngine;

public class 金色灵符 : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.tag == "玩家")
        {
            Vector3 size = collision.gameObject.transform.localScale;
            collision.gameObject.transform.localScale = new Vector3(size.x * 0.7f, size.y * 0.7f, size.z * 0.7f);
            transform.parent.gameObject.SetActive(false);
        }
        if (collision.transform.tag == "敌人1")
        {
            Vector3 size = collision.gameObject.transform.localScale;
            collision.gameObject.transform.localScale = new Vector3(size.x * 0.7f, size.y * 0.7f, size.z * 0.7f);
            transform.parent.gameObject.SetActive(false);
        }
    }
}
