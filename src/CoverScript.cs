/*
 * Holds a cover's UI flag and its current health, starting at 100.
 */
using UnityEngine;

public class CoverScript : MonoBehaviour {
	public bool isEnabledUI;
	public float f_CoverCurrentHealth = 100;
}
