/*
 * Static current and previous screen names, shared across scenes and null until set.
 */
using UnityEngine;

public class GameScreenStatus : MonoBehaviour {
	

	public static string currentScreen{get;set;}
	public static string previousScreen{get;set;}
}
