using UnityEngine;
using LitJson;

public class SelectSceneBtnFight : MonoBehaviour
{
    public GameObject blackSprite;
    private int MaxLevel = 1;
    BookCtr bookCtr;
    // Use this for initialization
    void Start()
    {
        MaxLevel = PlayerPrefs.GetInt("MaxLevel",1);
        bookCtr =GameObject.FindGameObjectWithTag("Book").GetComponent<BookCtr>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        int elergy = PlayerPrefs.GetInt("EneryNum", 20);
        if (elergy > 0)
        {
            GetComponent<UIButton>().enabled = false;
            NGUITools.SetActive(blackSprite, true);
            DataManager.LevelName = MaxLevel-1;
             
                TextAsset binAsset = Resources.Load("Data/convertcsv") as TextAsset;
                string str = binAsset.text;
                JsonData monster = JsonMapper.ToObject(str);
                JsonData LevelData = new JsonData();

                LevelData["background"] = monster[DataManager.LevelName]["map"];

                int num = int.Parse(monster[DataManager.LevelName]["monsternum"].ToString());

                LevelData["monster"] = new JsonData();

                for (int i = 0; i < num; i++)
                {
                    LevelData["monster"]["monster" + i.ToString()] = new JsonData();

                    LevelData["monster"]["monster" + i.ToString()]["name"] = monster[DataManager.LevelName]["image" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["health"] = monster[DataManager.LevelName]["blood" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["atkNum"] = monster[DataManager.LevelName]["atk" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["defNum"] = monster[DataManager.LevelName]["def" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["hitCD"] = monster[DataManager.LevelName]["cd" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["skillType"] = monster[DataManager.LevelName]["skill" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["skillDamage"] = monster[DataManager.LevelName]["skilldamage" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["skillCD"] = monster[DataManager.LevelName]["skillcd" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["skillNums"] = monster[DataManager.LevelName]["skillnum" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["exp"] = monster[DataManager.LevelName]["exp" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["itemChance"] = monster[DataManager.LevelName]["itemchance" + i.ToString()];
                }
                DataManager.LevelData = LevelData.ToJson();
        }
        else
        {
            if (DataManager.diamondNum >= 50)
            {
                UISprite m_sprite = GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("Iocn").GetComponent<UISprite>();
                UILabel l_lab = GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("AboutLabel").GetComponent<UILabel>();
                m_sprite.spriteName = "水晶图标";
                m_sprite.width = 52;
                m_sprite.height = 48;
                l_lab.text = " 补满体力,消耗:      50";
            }
            else
            {
                UISprite m_sprite = GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("Iocn").GetComponent<UISprite>();
                UILabel l_lab = GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("AboutLabel").GetComponent<UILabel>();
                m_sprite.spriteName = "钱图标";
                m_sprite.width = 40;
                m_sprite.height = 44;
                l_lab.text = " 补满体力,消耗:      5";
            }
            bookCtr.showBook();

        }
    }
}
