/*
 * Shop entry for one symbol item, whose id is taken from the GameObject name. Its price is read
 * from balance data under Symbol_ plus the id, and the entry shows as selected, owned or locked
 * against the selected flag item. Clicking a locked entry buys it when coins suffice, equips it as
 * the flag item and refreshes the menu. Clicking an unlocked entry just equips it.
 */
using UnityEngine;
using UnityEngine.UI;
using JsonFx.Json;

public class Item_Symbol : MonoBehaviour
{
	private class ItemJSONData
	{
		public ItemJSONData_Item Symbol;
	}
	private class ItemJSONData_Item
	{
		public int BuyGold;
	}

	public int id = 0;

	public GameObject Checked;
	public GameObject Locked;
	public Image img;
	public Text Text_ItemBuyDiamond;

	private ItemJSONData costData;
	
	void OnEnable()
	{
		// int.Parse throws unless the name minus Item_Symbol_ is a plain number; Item_Symbol_2
		// gives id 2.
		id = int.Parse(gameObject.name.Replace("Item_Symbol_", string.Empty));

		costData = JsonReader.Deserialize<ItemJSONData>( Singleton<BalanceDataManager>.Instance.GetData( "Symbol_" + id ) );
		Text_ItemBuyDiamond.text = costData.Symbol.BuyGold + " X";
		
		if( LocalDataManager.Instance.SelectFlagItem() == id )
		{
			img.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			Checked.SetActive(true);
			Locked.SetActive(false);
		}
		else 
		{
			img.color = new Color32(100, 100, 100, 255);
			Checked.SetActive(false);
			Locked.SetActive(true);

			System.Collections.Generic.List<MiniGame.PData_Item> itemList = LocalDataManager.Instance.GetItemList();
			for(int i=0;i<itemList.Count;i++)
			{
				if(itemList[i].ItemID == id)
				{
					Checked.SetActive(false);
					img.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					Locked.SetActive(false);
					break;
				}
			}
		}
	}

	public void ClickItem()
	{
		Singleton<GameSoundManager>.Instance.PlayClick();
		// Locked, as set in OnEnable, means not owned. With exactly enough coins the purchase goes
		// through and leaves 0. The server update is sent only when IRVManager reports a verified
		// connection.
		if(Locked.activeSelf)
		{
			int Coin = LocalDataManager.Instance.GetCoin();
			if( Coin >= costData.Symbol.BuyGold)
			{
				LocalDataManager.Instance.UpdateItem( new MiniGame.PData_Item(){ ItemID = id, Count = 1 } );
				LocalDataManager.Instance.SetCoin( Coin - costData.Symbol.BuyGold );
				LocalDataManager.Instance.PutOnFlagItem(id);
				img.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				Checked.SetActive(true);
				Locked.SetActive(false);
				GameStartManager.Instance.FirstSetting();
				Main.Instance.ForceOnEnable();
                if( IRVManager.Instance.IsConnected() )
                {
                    MiniGame.Protocol_UpdateItem.Request( null );
                }
			}
		}
		else
		{
			LocalDataManager.Instance.PutOnFlagItem(id);
			img.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			Checked.SetActive(true);
			Locked.SetActive(false);
			GameStartManager.Instance.FirstSetting();
		}
	}
}
