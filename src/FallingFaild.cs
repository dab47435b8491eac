using UnityEngine;

/// <summary>
/// Buttons of the battle's failed panel (tag "FailedButtom").
/// </summary>
public class FallingFaild : MonoBehaviour {
	public GameObject FailedPanel;

	// A paid revive: the hero comes back at full health and the panel closes.
	public void PayFuhuo()
	{
		Camera.main.GetComponent<GameCtrl>().hero.Cure("full");
		FailedPanel.SetActive(false);
	}
}
