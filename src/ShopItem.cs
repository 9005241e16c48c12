/*
 * Runs one shop slot. SetItem swaps in a copy of the given icon prefab, shows the locked overlay
 * for unowned items and writes the price. Clicking a locked slot buys, stores and equips the item
 * if coins cover the price, then refreshes the shop and main screens and sends an update request
 * when connected. Clicking an unlocked slot only equips the item.
 */
#pragma warning disable 0414
using UnityEngine;
using UnityEngine.UI;
using LC.GA.Types;
using System;
using UnityEngine.EventSystems;
using UniRx;
using System.Runtime.CompilerServices;
using Random = UnityEngine.Random;
using LC.GA;

public class ShopItem : MonoBehaviour {

	public int id;

	public GameObject Disabled;
	public GameObject Icon;
	public GameObject Select;
	public Text TextGold;

	public void SetItem(int _id,bool isSelect, bool isDisabled, int price, GameObject img)
	{
		id=_id;

		// Only the first existing child is destroyed before the new icon is added.
		if ( Icon.transform.childCount> 0 )
		{
			Destroy ( Icon.transform.GetChild (0).gameObject);
		}
		GameObject go = Instantiate (img);
		go.transform.SetParent (Icon.transform);
		go.transform.localPosition = new Vector3 (0f, 0f, 0f);
		go.transform.localScale = new Vector3 (1, 1, 1);

		// The icon is hidden while the slot is locked.
		Icon.gameObject.SetActive (!isDisabled);
		Select.SetActive (false);
		Disabled.SetActive (isDisabled);

		TextGold.text = price.ToString ();

	}

	public void ClickItem()
	{

		if( Disabled.activeSelf )
		{
			
			// The price is read back from the label, so it must hold the plain integer written by
			// SetItem.
			if( Singleton<LocalDataManager>.Instance.GetCoin() >= int.Parse(TextGold.text) )
			{
				Singleton<LocalDataManager>.Instance.SetCoin(Singleton<LocalDataManager>.Instance.GetCoin()- int.Parse(TextGold.text) );
				Singleton<LocalDataManager>.Instance.UpdateItem (new MiniGame.PData_Item {
					ItemID=id, 
					Count=1
				});
				Singleton<LocalDataManager>.Instance.PutOnCharacterItem(id );
				Main.Instance.main_Shop_Panel.SetBuyItem();
				Main.Instance.main_Shop_Panel.SetSelectItem();
				Main.Instance.main_Shop_Panel.SetCoin();
				Main.Instance.ForceOnEnable();
				if( Singleton<IRVManager>.Instance.IsConnected() )
				{
					MiniGame.Protocol_UpdateItem.Request(null );
				}
			}
		}else{
			
			Singleton<LocalDataManager>.Instance.PutOnCharacterItem(id );
			Main.Instance.main_Shop_Panel.SetSelectItem();
		}
	}


}
