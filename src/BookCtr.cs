/*
 * Plays two short frame-stepping book animations driven by iTween integer tweens. showBook tweens
 * 1 to 4, and its update callback stores the value in showNum, which Update turns into showing one
 * of book1 to book3; on completion those three are hidden and Top, Body, Buttom, Btn and Panel are
 * shown. BackOnClick does the reverse with backNum over book4 to book6, hiding the content first.
 * Both tweens ignore timeScale, so they run while the game is paused.
 */
using UnityEngine;
public class BookCtr : MonoBehaviour {
	public GameObject book1;
	public GameObject book2;
	public GameObject book3;
	public GameObject book4;
	public GameObject book5;
	public GameObject book6;
	public GameObject Top;
	public GameObject Body;
	public GameObject Buttom;
	public GameObject Btn;
	public GameObject Panel;
	/// <summary>
	/// Current frame numbers written by the tween update callbacks and read by Update every frame.
	/// </summary>
	int showNum=0;
	int backNum=0;
	void Start () {
		if(Btn!=null)
		{
			EventDelegate.Add(Btn.GetComponent<UIButton>().onClick, BackOnClick);
		}
	}

	public void BackOnClick()
	{
		// Restores normal time before closing, so anything paused by a timeScale of 0 resumes; Btn
		// is left active here, unlike the other parts.
		if(Time.timeScale!=1)
		{
			Time.timeScale=1;
		}
		if(Top!=null)
		{
			Top.SetActive(false);
		}
		if(Body!=null)
		{
			Body.SetActive(false);
		}
		if(Buttom!=null)
		{
			Buttom.SetActive(false);
		}
		if(Panel!=null)
		{
			Panel.SetActive(false);
		}
		// Steps backNum through 4, 5 and 6 over 0.2 seconds of unscaled time.
		iTween.ValueTo(gameObject,iTween.Hash("from",4,"to",7,"easetype",iTween.EaseType.linear,
		                                      "onupdate","onBookBackUpdate","oncompletetarget",gameObject,"oncomplete","onBackComplete",
		                                      "time",0.2f,"ignoretimescale",true));
	}
	void onBookBackUpdate(int num)
	{
		backNum=num;
	}
	void onBackComplete()
	{
		// Clearing backNum stops Update from reactivating a closing frame after all three are
		// hidden below.
		backNum=0;
		book4.SetActive(false);
		book5.SetActive(false);
		book6.SetActive(false);

	}
	// Update is called once per frame

	void Update () {
		// Only the frame matching showNum stays active; any value other than 1 to 3 leaves book1
		// to book3 untouched.
		if(showNum==1)
		{
			if(!book1.activeSelf)
			{
				book1.SetActive(true);
			}
			if(book2.activeSelf)
			{
				book2.SetActive(false);
			}
			if(book3.activeSelf)
			{
				book3.SetActive(false);
			}
		}else if(showNum==2)
		{
			if(book1.activeSelf)
			{
				book1.SetActive(false);
			}
			if(!book2.activeSelf)
			{
				book2.SetActive(true);
			}
			if(book3.activeSelf)
			{
				book3.SetActive(false);
			}
		}else if(showNum==3)
		{
			if(book1.activeSelf)
			{
				book1.SetActive(false);
			}
			if(book2.activeSelf)
			{
				book2.SetActive(false);
			}
			if(!book3.activeSelf)
			{
				book3.SetActive(true);
			}
		}
		// Same pattern for the closing frames; a backNum of 0 leaves book4 to book6 as they are.
		if(backNum==4)
		{
			if(!book4.activeSelf)
			{
				book4.SetActive(true);
			}
			if(book5.activeSelf)
			{
				book5.SetActive(false);
			}
			if(book6.activeSelf)
			{
				book6.SetActive(false);
			}
		}else if(backNum==5)
		{
			if(book4.activeSelf)
			{
				book4.SetActive(false);
			}
			if(!book5.activeSelf)
			{
				book5.SetActive(true);
			}
			if(book6.activeSelf)
			{
				book6.SetActive(false);
			}
		}else if(backNum==6)
		{
			if(book4.activeSelf)
			{
				book4.SetActive(false);
			}
			if(book5.activeSelf)
			{
				book5.SetActive(false);
			}
			if(!book6.activeSelf)
			{
				book6.SetActive(true);
			}
		}
	}
	void FixedUpdate()
	{
	}
	public void showBook()
	{
		iTween.ValueTo(gameObject,iTween.Hash("from",1,"to",4,"easetype",iTween.EaseType.linear,
		                                      "onupdate","onBookUpdate","oncompletetarget",gameObject,"oncomplete","oncomplete",
		                                      "time",0.2f,"ignoretimescale",true));
	}
	void onBookUpdate(int num)
	{
		showNum=num;
	}
	void oncomplete()
	{
		book1.SetActive(false);
		book2.SetActive(false);
		book3.SetActive(false);
		if(Top!=null)
		{
			Top.SetActive(true);
		}
		if(Body!=null)
		{
			Body.SetActive(true);
		}
		if(Buttom!=null)
		{
			Buttom.SetActive(true);
		}
		if(Btn!=null)
		{
			Btn.SetActive(true);
		}
		if(Panel!=null)
		{
			Panel.SetActive(true);
		}
	}
}
