using UnityEngine;

/// <summary>
/// Battle controller on the main camera: the pause book, the hero and the anger gauge.
/// </summary>
public class GameCtrl : MonoBehaviour {
	public BookCtr PauseBook;
	public HeroCtr hero;
	public int anger=0;
	public int maxAnger=100;

	public void BtnResumeClick()
	{
		// Closing the book also sets the time scale back to 1.
		PauseBook.BackOnClick();
	}
	public void AddAnger(int num)
	{
		anger+=num;
		if(anger>maxAnger)
		{
			anger=maxAnger;
		}
	}
	public void PayBuyAnger()
	{
		anger=maxAnger;
	}
}
