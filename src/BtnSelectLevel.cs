/*
 * Level select button for one level, whose number comes from the third dash-separated part of the
 * object's name. Start hides levels beyond the saved MaxLevel, marks an unplayed current level
 * with a New prefab and shows 0 to 3 stars from saved prefs. On click with energy left, it marks
 * the level played, disables itself, shows a black sprite and builds DataManager.LevelData from
 * the level table; with no energy it sets up the refill prompt in the Book object and opens it
 * through BookCtr.showBook.
 */
using UnityEngine;
using LitJson;

public class BtnSelectLevel : MonoBehaviour {
	public GameObject blackSprite;
	GameObject star;
	GameObject star1;
	GameObject star2;
	GameObject star3;
	int now_lv;
	int MaxLevel=1;
	BookCtr bookCtr;
	// Use this for initialization
	void Start () {
		bookCtr=GameObject.FindGameObjectWithTag("Book").GetComponent<BookCtr>();
		// A name such as "a-b-5" yields level 5; fewer than three parts or a non-numeric third
		// part throws here.
		string[] nameParts = gameObject.name.Split(new char[] { '-' });
		now_lv=int.Parse(nameParts[2]);
		MaxLevel=PlayerPrefs.GetInt("MaxLevel",1);
		if(now_lv>MaxLevel){
			// Deactivating does not end this method, so the star setup below still runs for hidden
			// buttons.
			gameObject.SetActive(false);
		}
		star=transform.FindChild("Star").gameObject;
		star1=star.transform.FindChild("star1").gameObject;
		star2=star.transform.FindChild("star2").gameObject;
		star3=star.transform.FindChild("star3").gameObject;
		int starNum=PlayerPrefs.GetInt("StarNum"+now_lv,0);
		int hasPlay=PlayerPrefs.GetInt("HasPlay"+now_lv,0);
		if(hasPlay==0 && now_lv==MaxLevel)
		{
			GameObject prefabNew=Resources.Load ("Prefabs/New") as GameObject;
			NGUITools.AddChild (gameObject, prefabNew);
			// NGUITools.AddChild instantiates the prefab, so the copy carries the "(Clone)" suffix
			// used to find it.
			transform.FindChild("New(Clone)").localPosition=new Vector3(-7,-90,0);
		}
		// Star counts outside 0 to 3 leave the stars as they are in the scene.
		if(starNum==0){
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);
		}else if(starNum==1){
			star1.SetActive(true);
			star2.SetActive(false);
			star3.SetActive(false);
		}else if(starNum==2){
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(false);
		}else if(starNum==3){
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
		}
	}
	
	void AlphaFinished(){
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate(){
	}
	void OnClick () {
		// Run totals are cleared on every click, even when no energy is left.
		DataManager.HaveGold=0;
		DataManager.HaveExp=0;
		DataManager.HaveChest=0;
		int energyNum=PlayerPrefs.GetInt("EneryNum",20);
		if(energyNum>0){
			PlayerPrefs.SetInt("HasPlay"+now_lv,1);
			// Disabling the button stops further clicks on it from rebuilding the level data.
			GetComponent<UIButton>().enabled=false;
			NGUITools.SetActive(blackSprite,true);
			DataManager.LevelName=now_lv-1;
			TextAsset textasset = Resources.Load("Data/convertcsv") as TextAsset;
			string content = textasset.text;//获取文档内容
			JsonData data = JsonMapper.ToObject(content);
			JsonData jd=new JsonData();
			// Builds the same layout as BtnFight: background plus monster0 to monsterN-1 entries,
			// but for the clicked level rather than MaxLevel.
			jd["background"]=data[DataManager.LevelName]["map"];
			int monsternum=int.Parse(data[DataManager.LevelName]["monsternum"].ToString());
			jd["monster"]=new JsonData();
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

		}else{
			// The refill prompt shows one icon sprite and a cost of 50 when at least 50 diamonds
			// are held, otherwise another sprite and a cost of 5, each with its own size.
			if(DataManager.diamondNum>=50){
				UISprite iconSprite=GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("Iocn").GetComponent<UISprite>();
				UILabel aboutLabel=GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("AboutLabel").GetComponent<UILabel>();
				iconSprite.spriteName="水晶图标";
				iconSprite.width=52;
				iconSprite.height=48;
				aboutLabel.text=" 补满体力,消耗:      50";
			}else{
				UISprite iconSprite=GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("Iocn").GetComponent<UISprite>();
				UILabel aboutLabel=GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("AboutLabel").GetComponent<UILabel>();
				iconSprite.spriteName="钱图标";
				iconSprite.width=40;
				iconSprite.height=44;
				aboutLabel.text=" 补满体力,消耗:      5";
			}
			bookCtr.showBook();
		}
	}
}
