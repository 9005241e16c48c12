using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cup shop: ShopItems[i] sells item i with ItemImages[i] as its icon, priced from
/// Balance[i].buyGold.
/// </summary>
public class Main_Shop_Panel : MonoBehaviour
{
	public ShopItem[] ShopItems;
	public GameObject[] ItemImages;
	public Text Text_Coin;

	public void Show()
	{
		gameObject.SetActive(true);
		SetBuyItem();
		SetSelectItem();
		SetCoin();
	}

	/// <summary>
	/// Items not in the player's item list are shown disabled, to be bought.
	/// </summary>
	public void SetBuyItem()
	{
		List<MiniGame.PData_Item> itemList = Singleton<LocalDataManager>.Instance.GetItemList();
		int selectID = Singleton<LocalDataManager>.Instance.SelectCharacterItem();

		for (int i = 0; i < ShopItems.Length; i++)
		{
			bool isOwned = itemList.Exists(x => x.ItemID == i);
			ShopItems[i].SetItem(i, i == selectID, !isOwned, GamePlay.Instance.gameBalanceManager.Balance[i].buyGold, ItemImages[i]);
		}
	}

	public void SetSelectItem()
	{
		int selectID = Singleton<LocalDataManager>.Instance.SelectCharacterItem();

		foreach (ShopItem item in ShopItems)
		{
			item.Select.SetActive(item.id == selectID);
		}
	}

	public void SetCoin()
	{
		Text_Coin.text = Singleton<LocalDataManager>.Instance.GetCoin().ToString();
	}
}
