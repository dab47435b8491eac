/*
 * Runs a reward popup in stages. When BlackBG's TweenAlpha finishes, BG appears, and 0.5 seconds
 * later getSprite and BtnGet appear. Clicking BtnGet shrinks BG to zero over 0.3 seconds, ignoring
 * time scale. iTween then calls onComplete, which hides this popup and spawns a copy of
 * goldSprite.
 */
using UnityEngine;
using System.Collections;

public class PopGetAchi : MonoBehaviour
{
    public GameObject goldSprite;
    public GameObject BlackBG;
    public GameObject BG;
    public GameObject getSprite;
    public GameObject BtnGet;
    // Use this for initialization
    void Start()
    {
        EventDelegate.Add(BlackBG.GetComponent<TweenAlpha>().onFinished, AlphaFinished);
        EventDelegate.Add(BtnGet.GetComponent<UIButton>().onClick, GetClick);
    }
    void GetClick()
    {
        // iTween calls the method named in "oncomplete" by name on the oncompletetarget object, so
        // that name must match onComplete exactly.
        iTween.ScaleTo(BG, iTween.Hash("x", 0, "y", 0, "z", 0, "easetype", iTween.EaseType.linear, "oncompletetarget", this.gameObject, "oncomplete", "onComplete", "time", 0.3f,"ignoretimescale",true));
    }
    void onComplete()
    {
        NGUITools.SetActive(this.gameObject, false);
        Instantiate(goldSprite);
    }
    void AlphaFinished()
    {
        NGUITools.SetActive(BG, true);
        StartCoroutine(ShowGet());
    }
    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator ShowGet()
    {
        yield return new WaitForSeconds(0.5f);
        NGUITools.SetActive(getSprite, true);
        NGUITools.SetActive(BtnGet, true);
    }
}
