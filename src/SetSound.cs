/*
 * Binds On/Off toggles for sound effects. Clicks are routed by GameObject name to
 * DataManager.SetSound. Start reads "IsSound" from PlayerPrefs as a string, defaulting to "true",
 * and selects sound[0] or sound[1] to match.
 */
using UnityEngine;

public class SetSound : MonoBehaviour
{
    public UIToggle[] sound;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < sound.Length; i++)
        {
            sound[i].gameObject.AddComponent<UIEventListener>();
            UIEventListener.Get(sound[i].gameObject).onClick = ButtonClick;
        }
        // bool.Parse accepts only "true" or "false" in any letter case, and any other stored text
        // throws.
        bool isSound = bool.Parse(PlayerPrefs.GetString("IsSound", "true"));
        if (isSound == true)
        { sound[0].value = true; }
        else
        { sound[1].value = true; }
    }
    void ButtonClick(GameObject go)
    {
        string button = go.name;
        switch (button)
        {
            case "On":
                DataManager.SetSound(true);
                break;
            case "Off":
                DataManager.SetSound(false);
                break;

            default:
                break;
        }
    }
}
