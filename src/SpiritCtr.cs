/*
 * Character creation: the player toggles sex, rerolls a random name from the matching list and
 * confirms. Confirming saves sex, the URL-escaped name and the havehero flag to prefs, then a
 * timed chain runs: after 0.5 seconds a light appears, after another 0.5 seconds the panel clip
 * offset tweens upward while a particle effect and a yellow sprite sweep up, and a white sprite
 * appears when the panel tween ends. OpenJuanzhou plays the opening, scrolling the panel down with
 * a scroll object under it.
 */
using UnityEngine;
using System.Collections;
public class SpiritCtr : MonoBehaviour {
	public GameObject heroboy;
	public GameObject herogirl;
	public GameObject upgread;
	Animator anim;
	public UIPanel spiritPanel;
	public GameObject juanzhou;
	public Sprite juanzhou2;
	public UIButton BtnYes;
	public GameObject yesSprite;
	public GameObject destroy_par;
	public GameObject Light;
	public UILabel NameLab;
	public UIButton RandName;
	public UIToggle[] sex;
	public GameObject whiteSprite;
	public GameObject yellowSprite;
	public GameObject BtnClickObj;
	public GameObject HandObj;
	string[] maleName={"奥丁","里昂扎布德","刹琪斯","布兰奇","因菲雷琪","萨菲罗斯","克劳德"};
	string[] femaleName={"爱丽莎","托托莉.苏菲尔","莉莉丝","泰蕾莎","克蕾雅","圣女贞德","瓦尔基里"};
	/// <summary>
	/// 1 is male, 2 is female; it starts at 2 to match the female name picked in Start.
	/// </summary>
	int sexType=2;
	void Start () {
		anim=GetComponent<Animator>(); 
		// Start and RandNameClick draw the index from maleName's length for both lists, which
		// works because both arrays hold seven names.
		int num=Random.Range(0,maleName.Length);
		NameLab.text=femaleName[num];
		EventDelegate.Add(BtnYes.onClick,BtnYesClick);
		EventDelegate.Add(RandName.onClick,RandNameClick);
		for(int i=0;i<sex.Length;i++)
		{
			// Each sex toggle gets a listener so its clicks reach SexClick with the toggle object,
			// matched by the names "Male" and "Female".
			sex[i].gameObject.AddComponent<UIEventListener>();
			UIEventListener.Get(sex[i].gameObject).onClick =SexClick;
		}

		iTweenEvent.GetEvent(gameObject,"SpiritInScal").Play();
		iTweenEvent.GetEvent(gameObject,"SpiritInEvent").Play();
		destroy_par.GetComponent<ParticleRenderer>().renderer.sortingLayerName="ThirdPanel";
	}

	void SexClick(GameObject go)
	{
		switch (go.name)
		{
			case "Male":
				// Clicking the sex already selected does nothing and keeps the name; a change
				// swaps the hero model, replays the upgrade animation from its first state and
				// draws a new name.
				if(sexType==2)
				{
					herogirl.SetActive(false);
					heroboy.SetActive(true);
					upgread.SetActive(true);
					upgread.GetComponent<Animator>().Play(0);
					sexType=1;
					int maleIndex=Random.Range(0,maleName.Length);
					NameLab.text=maleName[maleIndex];
				}
				break;
			case "Female":
				if(sexType==1)
				{
					heroboy.SetActive(false);
					herogirl.SetActive(true);
					upgread.SetActive(true);
					upgread.GetComponent<Animator>().Play(0);
					sexType=2;
					int femaleIndex=Random.Range(0,femaleName.Length);
					NameLab.text=femaleName[femaleIndex];
				}
				break;
		}
	}
	void RandNameClick()
	{
		int str_index=Random.Range(0,maleName.Length);
		if(sexType==2)
		{
			NameLab.text=femaleName[str_index];
		}else if(sexType==1)
		{
			NameLab.text=maleName[str_index];
		}
	}
	void BtnYesClick()
	{
		HandObj.SetActive(false);
		BtnClickObj.SetActive(false);
		PlayerPrefs.SetInt("playersex",sexType);
		// The name is stored URL-escaped, not as typed.
		string tempname=WWW.EscapeURL(NameLab.text);
		PlayerPrefs.SetString("playername",tempname);
		PlayerPrefs.SetString("havehero","yes");
		yesSprite.SetActive(true);
		StartCoroutine(StartDestroy());
	}
	IEnumerator StartDestroy()
	{
		yield return new WaitForSeconds(0.5f);
		Light.SetActive(true);
		StartCoroutine(PanelDestory());
	}
	IEnumerator PanelDestory()
	{
		yield return new WaitForSeconds(0.5f);
		yellowSprite.SetActive(true);
		if(yellowSprite != null)
		{
			// The yellow sprite is destroyed one second later while the particle tween below lasts
			// two seconds, which is why onParUpdate checks it for null.
			Destroy(yellowSprite, 1);
		}
		// Clip offset goes from -224 to 178 over one second, the reverse of OpenJuanzhou's tween.
		iTween.ValueTo(gameObject,iTween.Hash("from",-224f,"to",178f,"easetype",iTween.EaseType.linear,
			"onupdate","onDestroyUpdate","oncompletetarget",gameObject,"oncomplete","onDescomplete",
			"time",1,"ignoretimescale",true));
		// Particle y tweens from about -4.04 to 4.11 over two seconds, carrying the yellow sprite
		// along while it exists.
		iTween.ValueTo(gameObject,iTween.Hash("from",-4.036964,"to",4.1059873,"easetype",iTween.EaseType.linear,
			"onupdate","onParUpdate","oncompletetarget",gameObject,"oncomplete","onParcomplete",
			"time",2f,"ignoretimescale",true));
			destroy_par.SetActive(true);
	}
	void onDescomplete()
	{
		whiteSprite.SetActive(true);
	}
	void onParcomplete()
	{
		// Stopping emission and destroying one second later lets live particles fade before
		// removal.
		destroy_par.GetComponent<ParticleEmitter>().emit=false;
		Destroy(destroy_par,1);
	}
	void FlyInOver () {
		Open();
	}
	void Open()
	{
		anim.SetTrigger("open");
	}
	
	void OpenJuanzhou()
	{
		iTween.ValueTo(gameObject,iTween.Hash("from",178f,"to",-224f,"easetype",iTween.EaseType.linear,
			"onupdate","onPanelUpdate","oncompletetarget",gameObject,"oncomplete","oncomplete",
			"time",0.5f,"ignoretimescale",true));
	}
	void onPanelUpdate(float offsetY)
	{
		spiritPanel.clipOffset=new Vector2(-32.1f,offsetY);
		if(juanzhou!=null)
		{
			// With offsetY at -150 the scroll moves to y -390; the next update finds it below
			// -388, swaps the sprite and plays the scale event instead of moving it.
			if(juanzhou.transform.localPosition.y<-388)
			{
				juanzhou.GetComponent<SpriteRenderer>().sprite=juanzhou2;
				iTweenEvent.GetEvent(juanzhou,"juanzhouscale").Play();
			}else{
				juanzhou.transform.localPosition=new Vector3(-18.57077f,offsetY-240,0);
			}
		}
	}
	void onDestroyUpdate(float offsetY2)
	{
		spiritPanel.clipOffset=new Vector2(-32.1f,offsetY2);
	}
	void onParUpdate(float parY)
	{
		destroy_par.transform.localPosition=new Vector3(0,parY,0);
		if(yellowSprite!=null)
		{
			yellowSprite.transform.localPosition=new Vector3(-0.35f,parY,0);
		}
	}
	//当展开动画播放完成之后
	public void ScaleFinished()
	{
		BtnClickObj.SetActive(true);
	}
}
