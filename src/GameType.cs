/*
 * Lists the ten categories that key GameController's results map.
 */
using UnityEngine;

public enum GameType 
{
	Body,
	Pregnant,
	Lungs,
	Chest,
	Feet,
	Bag,
	Hand,
	Head,
	Cat,
	HipBone
}
