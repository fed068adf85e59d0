/*
 * Keeps the player's coin and cash balances and per-item integers in PlayerPrefs through static
 * helpers. Item data is keyed by item name and index, with "equip_" and "value_" prefixes keeping
 * the purchase, equip and counter entries for the same item apart.
 */
using UnityEngine;

public static class GameData  {
	
	
	private const string COIN_SAVE = "Coin";
	private const string CASH_SAVE = "Cash";
	
	
	public static void AddCoin(int _value)
	{
		// GetInt returns 0 for a missing key, so the first add starts from zero; the sum is not
		// bounded or checked.
		int coin = PlayerPrefs.GetInt(COIN_SAVE);
		coin += _value;
		PlayerPrefs.SetInt(COIN_SAVE, coin);
	}
	public static void AddCash (int _value)
	{
		int cash = PlayerPrefs.GetInt(CASH_SAVE);
		cash += _value;
		PlayerPrefs.SetInt(CASH_SAVE, cash);
	}
	public static int GetCoin()
	{
		return PlayerPrefs.GetInt(COIN_SAVE);
	}
	public static int GetCash()
	{
		return PlayerPrefs.GetInt(CASH_SAVE);
	}
	
	public static void BuyItem(string itemName, int _index,int _status)
	{
		// The key joins name and index with an underscore, for example "gun" and 2 give "gun_2".
		PlayerPrefs.SetInt(itemName+"_"+_index,_status);
	}
	public static int GetItemStatus(string itemName, int _index)
	{
		return PlayerPrefs.GetInt(itemName+"_"+_index);
	}
	
	public static void EquipItem(string itemName, int _index,int _status)
	{
		PlayerPrefs.SetInt("equip_"+itemName+"_"+_index,_status);
	}
	public static int GetEquipItemStatus(string itemName, int _index)
	{
		return PlayerPrefs.GetInt("equip_"+itemName+"_"+_index);
	}	
	
	public static void SetValueItem(string itemName, int _index,int _status)
	{
		// A status of 0 decrements and any other status increments, so a stored 3 becomes 2 or 4;
		// nothing stops the value going below zero.
		int itemValue = GetValueItemStatus(itemName, _index);
		if(_status == 0)
		{
			itemValue--;
		}else
		{
			itemValue++;
		}
		PlayerPrefs.SetInt("value_"+itemName+"_"+_index,itemValue);
	}
	public static int GetValueItemStatus(string itemName, int _index)
	{
		return PlayerPrefs.GetInt("value_"+itemName+"_"+_index);
	}	
}
