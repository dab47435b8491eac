/*
 * Sets up the world map screen. It restores the selected level when LevelName is 0, scrolls the
 * slider toward that level, shows stored energy as "n/20", and wires the add-energy button. The
 * button opens the energy book only when energy is exactly 0, setting up its icon and cost the
 * same way the fight button does. Otherwise it spawns a notice label under parent saying energy
 * need not be bought.
 */
using UnityEngine;

public class SelectWorldCtr : MonoBehaviour
{
    public UILabel enerylab;
    public BookCtr  eneryBook;
    public UISprite BuyEnergyIcon;
    public UIButton AddEnery;
    public UISlider slider;
    public GameObject parent;
    // Use this for initialization
	void Start () 
    {
        // A LevelName of 0 is treated as unset and replaced by the saved MaxLevel minus one. When
        // MaxLevel is 1 it stays 0.
        if (DataManager.LevelName == 0)
        {
            DataManager.LevelName = PlayerPrefs.GetInt("MaxLevel",1)-1;
        }
        if (DataManager.LevelName > 6)
        {
            // For example, a LevelName of 26 gives (26 - 6) / 80 = 0.25. Levels up to 6 leave the
            // slider untouched, and the 80f forces float division.
            slider.value = (DataManager.LevelName - 6) / 80f;
        }
        enerylab.text = PlayerPrefs.GetInt("EneryNum", 20).ToString() + "/20";
        EventDelegate.Add(AddEnery.onClick, AddEneryClick);
	}

    void AddEneryClick()
    {
        int energyNum = PlayerPrefs.GetInt("EneryNum", 20);
        if (energyNum == 0)
        {
            if (DataManager.diamondNum >= 50)
            {
                UILabel aboutLabel = GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("AboutLabel").GetComponent<UILabel>();
                BuyEnergyIcon.spriteName = "水晶图标";
                BuyEnergyIcon.width = 52;
                BuyEnergyIcon.height = 48;
                aboutLabel.text = " 补满体力,消耗:      50";
            }
            else
            {
                UILabel aboutLabel = GameObject.FindGameObjectWithTag("Book").transform.FindChild("Body").FindChild("AboutLabel").GetComponent<UILabel>();
                BuyEnergyIcon.spriteName = "钱图标";
                BuyEnergyIcon.width = 40;
                BuyEnergyIcon.height = 44;
                aboutLabel.text = " 补满体力,消耗:      5";
            }
            eneryBook.showBook();
        }
        else
        {
            // The text and depth are set on the loaded prefab before AddChild clones it, so the
            // new copy carries them.
            GameObject obj = Resources.Load("Prefabs/TellLabel") as GameObject;
            obj.GetComponent<UILabel>().text = "不需要购买体力";
            obj.GetComponent<UILabel>().depth = 100;
            // Places the notice 400 units below the parent's origin.
            NGUITools.AddChild(parent, obj).transform.localPosition = new Vector3(0, -400, 0);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
