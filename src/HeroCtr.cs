using UnityEngine;

/// <summary>
/// The battle hero's health.
/// </summary>
public class HeroCtr : MonoBehaviour {
	public float health=100;
	public float maxHealth=100;

	public void Cure(string type)
	{
		if(type=="full")
		{
			health=maxHealth;
		}
	}
}
