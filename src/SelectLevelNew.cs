/*
 * Blinks a "new" badge by switching the attached UISprite between "NEW1" and "NEW2" every 0.1
 * seconds, starting at once. num counts the ticks and its parity picks the frame, so the first
 * tick shows NEW2.
 */
using UnityEngine;
using LitJson;

public class SelectLevelNew : MonoBehaviour
{
    private UISprite newSprite;
    private int num = 0;
    void Start()
    {
        newSprite = GetComponent<UISprite>();
        InvokeRepeating("ChangeSprite", 0, 0.1f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void ChangeSprite()
    {
        num++;
        if (num % 2 == 0)
        {
            newSprite.spriteName = "NEW1";
        }
        else if (num % 2 == 1)
        {
            newSprite.spriteName = "NEW2";
        }
    }
}
