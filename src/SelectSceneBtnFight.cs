/*
 * On click, this either prepares the highest unlocked level for battle or offers an energy refill.
 * With stored energy above zero, it disables the button, shows blackSprite, and sets
 * DataManager.LevelName to MaxLevel minus one. It then builds DataManager.LevelData as a JSON
 * string from that level's row in the Data/convertcsv resource. With no energy, it sets the "Book"
 * panel's icon and cost text depending on whether the player holds 50 diamonds, then shows the
 * panel.
 */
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
        // MaxLevel is read only once, defaults to 1, and is 1-based. A MaxLevel of 1 selects data
        // row 0.
        MaxLevel = PlayerPrefs.GetInt("MaxLevel",1);
        // Start needs an active object tagged "Book" that carries a BookCtr. Without one, this
        // line throws.
        bookCtr =GameObject.FindGameObjectWithTag("Book").GetComponent<BookCtr>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // Energy defaults to 20 when nothing has been saved yet, so a first play is allowed.
        int energyNum = PlayerPrefs.GetInt("EneryNum", 20);
        if (energyNum > 0)
        {
            GetComponent<UIButton>().enabled = false;
            NGUITools.SetActive(blackSprite, true);
            DataManager.LevelName = MaxLevel-1;
             
                // The resource is parsed on every click. It is a JSON array indexed by LevelName,
                // and each row is a flat object whose per-monster columns end in the monster
                // index.
                TextAsset binAsset = Resources.Load("Data/convertcsv") as TextAsset;
                string str = binAsset.text;
                JsonData data = JsonMapper.ToObject(str);
                JsonData LevelData = new JsonData();

                LevelData["background"] = data[DataManager.LevelName]["map"];

                // monsternum is read as text and parsed, so a non-numeric cell throws here.
                int num = int.Parse(data[DataManager.LevelName]["monsternum"].ToString());

                LevelData["monster"] = new JsonData();

                // For example, a monsternum of 2 produces the keys monster0 and monster1. monster0
                // takes its name from image0, its health from blood0, its atkNum from atk0, and so
                // on.
                for (int i = 0; i < num; i++)
                {
                    LevelData["monster"]["monster" + i.ToString()] = new JsonData();

                    LevelData["monster"]["monster" + i.ToString()]["name"] = data[DataManager.LevelName]["image" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["health"] = data[DataManager.LevelName]["blood" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["atkNum"] = data[DataManager.LevelName]["atk" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["defNum"] = data[DataManager.LevelName]["def" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["hitCD"] = data[DataManager.LevelName]["cd" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["skillType"] = data[DataManager.LevelName]["skill" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["skillDamage"] = data[DataManager.LevelName]["skilldamage" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["skillCD"] = data[DataManager.LevelName]["skillcd" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["skillNums"] = data[DataManager.LevelName]["skillnum" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["exp"] = data[DataManager.LevelName]["exp" + i.ToString()];
                    LevelData["monster"]["monster" + i.ToString()]["itemChance"] = data[DataManager.LevelName]["itemchance" + i.ToString()];
                }
                DataManager.LevelData = LevelData.ToJson();
        }
        else
        {
            // The icon and cost text show which refill path applies: 50 diamonds with the crystal
            // icon at 52 by 48, or 5 with the money icon at 40 by 44. These match the two branches
            // in SelectBuyEnery.
            if (DataManager.diamondNum >= 50)
            {
                // Child names Body, Iocn and AboutLabel must match the hierarchy exactly.
                // FindChild returns null for a missing child, and the chained call then throws.
                UISprite iconSprite = GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("Iocn").GetComponent<UISprite>();
                UILabel aboutLabel = GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("AboutLabel").GetComponent<UILabel>();
                iconSprite.spriteName = "水晶图标";
                iconSprite.width = 52;
                iconSprite.height = 48;
                aboutLabel.text = " 补满体力,消耗:      50";
            }
            else
            {
                UISprite iconSprite = GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("Iocn").GetComponent<UISprite>();
                UILabel aboutLabel = GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("AboutLabel").GetComponent<UILabel>();
                iconSprite.spriteName = "钱图标";
                iconSprite.width = 40;
                iconSprite.height = 44;
                aboutLabel.text = " 补满体力,消耗:      5";
            }
            bookCtr.showBook();

        }
    }
}
