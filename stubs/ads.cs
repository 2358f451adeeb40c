// A plain stand-in for the ad SDK that the scripts message; the real one can't be had here, so it
// only prints what it was asked.
using System;
using UnityEngine;

public class ads : MonoBehaviour
{
	public void showban()
	{
		Console.WriteLine("banner shown");
	}

	public void hideban()
	{
		Console.WriteLine("banner hidden");
	}

	public void hidead()
	{
		Console.WriteLine("menu ad hidden");
	}
}
