/*
 * Shows the shared coin total in a Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateCoinCount : MonoBehaviour {

	public Text _CoinText;

	int currentCoinVal;

	void Awake()
	{
		currentCoinVal = StaticVariables.iTotalCoins;
		_CoinText.text = ""+ currentCoinVal;
	}
	void Update()
	{
		// The text is rewritten only when the total changes, which avoids building a new string
		// every frame.
		if(currentCoinVal != StaticVariables.iTotalCoins)
		{
			currentCoinVal = StaticVariables.iTotalCoins;
			_CoinText.text = ""+ currentCoinVal;
		}
	}


}
