/*
 * Handles the fight button: pressing boosts a particle effect and flashes a colour overlay, and
 * clicking fades in a white sprite whose finished alpha tween loads the next scene. If the guide
 * is not complete, the data for the highest unlocked level is first built into
 * DataManager.LevelData and the guide battle scene is loaded; otherwise world1 is loaded.
 * Analytics start the level in Start and finish it on click.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class BtnFight : MonoBehaviour {
	public GameObject whiteSprite;
	public GameObject whiteSpriteIN;
	public GameObject sharkColor;
	public ParticleSystem ps;
	TweenColor tc;
	// Use this for initialization
	void Start () {
		Umeng.GA.StartLevel("level-0");  //统计游戏里的关卡
		// Tween finish callbacks are registered once here; the later handlers only restart tweens
		// and rely on these to hide the overlay or change scene.
		tc=sharkColor.GetComponent<TweenColor>();
		EventDelegate.Add(tc.onFinished,tcFinished);
		EventDelegate.Add(whiteSprite.GetComponent<TweenAlpha>().onFinished,AlphaFinish);
		EventDelegate.Add(whiteSpriteIN.GetComponent<TweenAlpha>().onFinished,AlphaINFinish);
	}

	void AlphaINFinish()
	{
		Destroy(whiteSpriteIN);
	}

	void AlphaFinish()
	{
		if(!DataManager.getCompletGuide())
		{
			loadLevelIfm();
			Application.LoadLevel("GuideZhandou");
		}else{

			Application.LoadLevel("world1");
		}
	}
	IEnumerator ChangeWhite()
	{
		// Waits 0.2 seconds after the click; ResetToBeginning restarts the fade from its starting
		// alpha even if it ran before.
		yield return new WaitForSeconds(0.2f);
		NGUITools.SetActive(whiteSprite,true);
		whiteSprite.GetComponent<TweenAlpha>().ResetToBeginning();
		whiteSprite.GetComponent<TweenAlpha>().PlayForward();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
		Umeng.GA.FinishLevel("level-0");
		DataManager.BianQiang=false;
		StartCoroutine(ChangeWhite());
	}

	void OnPress(bool isPressed)
	{
		// Pressing raises particle emission to 100 and flashes; releasing, dragging over or out drops it to 15.
		if(!isPressed)
		{
			ps.emissionRate = 15;
			return;
		}
		ps.emissionRate = 100;
		tc.ResetToBeginning();
		tc.PlayForward();
		NGUITools.SetActive(sharkColor,true);

	}

	void OnHover()
	{
	}

	void tcFinished()
	{
		NGUITools.SetActive(sharkColor,false);
	}

	void OnDragOver()
	{
		ps.emissionRate = 15;
	}
	void OnDragOut()
	{
		ps.emissionRate = 15;
	}
	//加载关卡数据
	void loadLevelIfm()
	{
		int energyNum=PlayerPrefs.GetInt("EneryNum",20);
		// With no energy left, LevelData keeps whatever value it already had.
		if(energyNum>0)
		{
			int maxlevel=PlayerPrefs.GetInt("MaxLevel",1);
			// LevelName is a zero-based row index into the level table, so a MaxLevel of 3 selects
			// row 2.
			DataManager.LevelName=maxlevel-1;
			TextAsset textasset = Resources.Load("Data/convertcsv") as TextAsset;
			string content = textasset.text;//获取文档内容
			JsonData data = JsonMapper.ToObject(content);
			JsonData jd=new JsonData();
			jd["background"]=data[DataManager.LevelName]["map"];
			int monsternum=int.Parse(data[DataManager.LevelName]["monsternum"].ToString());
			jd["monster"]=new JsonData();
			// Each monster j is copied from suffixed columns into its own object; a monsternum of
			// 2 yields monster0 and monster1, built from image0, blood0 and so on, then image1,
			// blood1 and so on.
			for(int j=0;j<monsternum;j++)
			{
				jd["monster"]["monster"+j.ToString()]=new JsonData();
				jd["monster"]["monster"+j.ToString()]["name"]=data[DataManager.LevelName]["image"+j.ToString()];
				jd["monster"]["monster"+j.ToString()]["health"]=data[DataManager.LevelName]["blood"+j.ToString()];
				jd["monster"]["monster"+j.ToString()]["atkNum"]=data[DataManager.LevelName]["atk"+j.ToString()];
				jd["monster"]["monster"+j.ToString()]["defNum"]=data[DataManager.LevelName]["def"+j.ToString()];
				jd["monster"]["monster"+j.ToString()]["hitCD"]=data[DataManager.LevelName]["cd"+j.ToString()];
				jd["monster"]["monster"+j.ToString()]["skillType"]=data[DataManager.LevelName]["skill"+j.ToString()];
				jd["monster"]["monster"+j.ToString()]["skillDamage"]=data[DataManager.LevelName]["skilldamage"+j.ToString()];
				jd["monster"]["monster"+j.ToString()]["skillCD"]=data[DataManager.LevelName]["skillcd"+j.ToString()];
				jd["monster"]["monster"+j.ToString()]["skillNums"]=data[DataManager.LevelName]["skillnum"+j.ToString()];
				jd["monster"]["monster"+j.ToString()]["exp"]=data[DataManager.LevelName]["exp"+j.ToString()];
				jd["monster"]["monster"+j.ToString()]["itemChance"]=data[DataManager.LevelName]["itemchance"+j.ToString()];
			}
			DataManager.LevelData=jd.ToJson();
		}
	}
}
