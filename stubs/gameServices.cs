// A plain stand-in for the game-services SDK (leaderboard and achievements) that the menu messages;
// the real one can't be had here, so it only prints what it was asked.
using System;
using UnityEngine;

public class gameServices : MonoBehaviour
{
	public void showLeader()
	{
		Console.WriteLine("leaderboard shown");
	}

	public void showAchi()
	{
		Console.WriteLine("achievements shown");
	}
}
