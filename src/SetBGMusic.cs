/*
 * Binds two toggles for background music. Each gets a UIEventListener whose click handler acts on
 * the toggle's GameObject name: "On" plays music and saves true, "Off" stops it and saves false,
 * and any other name is ignored. Start selects music[0] or music[1] to match the saved setting, so
 * the array must hold On first and Off second.
 */
using UnityEngine;

public class SetBGMusic : MonoBehaviour
{
    public UIToggle[] music;
    public PlayMusic playMusic;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < music.Length; i++)
        {
            music[i].gameObject.AddComponent<UIEventListener>();
            UIEventListener.Get(music[i].gameObject).onClick = ButtonClick;
        }
        if (DataManager.GetBGMusic())
        { music[0].value = true; }
        else
        { music[1].value = true; }
    }
    void ButtonClick(GameObject go)
    {
        string button = go.name;
        switch (button)
        {
            case "On":
                playMusic.MusicPlay();
                DataManager.SetBGMusic(true);
                break;
            case "Off":
                playMusic.MusicStop();
                DataManager.SetBGMusic(false);
                break;

            default:
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
