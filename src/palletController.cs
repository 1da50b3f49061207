/*
 * Entering a trigger that has a PalletPosition sets the shared drop flag. On this pallet's first
 * entry only, it also adds one to LevelSelector.PalletCounter and to the saved TotalPalletDB
 * count. Leaving clears the flag.
 */
using UnityEngine;

public class palletController : MonoBehaviour
{
	public static bool PalletDropTriggerBool;
	bool delivered;

	void OnTriggerEnter(Collider c)
	{
		if(c.GetComponent<PalletPosition>() != null)
		{
			PalletDropTriggerBool = true;
			if(!delivered)
			{
				delivered = true;
				GameObject.Find("GameController").GetComponent<LevelSelector>().PalletCounter++;
				PlayerPrefs.SetInt("TotalPalletDB", PlayerPrefs.GetInt("TotalPalletDB") + 1);
			}
		}
	}

	void OnTriggerExit(Collider c)
	{
		if(c.GetComponent<PalletPosition>() != null)
		{
			PalletDropTriggerBool = false;
		}
	}
}
