/*
 * Moves the forks up or down at speed units a second while the up or down flag is on. The paired
 * pressed methods set these flags, and the height is clamped to lowest..highest. PalletDropBool
 * turns on when lowering reaches lowest.
 */
using UnityEngine;

public class forkOperations : MonoBehaviour
{
	public Transform forks;
	public float speed = 0.5f, lowest = 0f, highest = 2f;
	public bool PalletDropBool;
	bool up, down;

	public void upPressedDown()
	{
		up = true;
	}

	public void upPressedUp()
	{
		up = false;
	}

	public void downPressedDown()
	{
		down = true;
	}

	public void downPressedUp()
	{
		down = false;
	}

	void Update()
	{
		Vector3 p = forks.localPosition;
		if(up)
		{
			p.y = Mathf.Min(p.y + speed * Time.deltaTime, highest);
		}
		if(down && p.y > lowest)
		{
			p.y = Mathf.Max(p.y - speed * Time.deltaTime, lowest);
			if(p.y == lowest)
			{
				// The pallet is set down the frame the forks reach the bottom.
				PalletDropBool = true;
			}
		}
		forks.localPosition = p;
	}
}
