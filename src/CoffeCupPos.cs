/*
 * Runs a conveyor of pooled cups. StartMove sets the spawn and removal x positions, spawns one cup
 * and starts an endless linear back-and-forth tween on this transform's local x, and every leg end
 * spawns another cup. MakeCup makes two chance-weighted draws: a cup type from the balance items,
 * and a colour from the colour entries unlocked at the current level. It then sets the cup's gold
 * values, scale and tint. DeleteCup despawns at most one cup per call that has reached the left
 * anchor, paying out its good or bad gold.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;
using MiniGame;
using System.Collections.Generic;

public class CoffeCupPos : MonoBehaviour {

	/// <summary>
	/// When set, the tween restarts at its next leg end so a changed speed takes effect, and the
	/// flag then clears itself.
	/// </summary>
	public bool isSpeedChange = false;
	/// <summary>
	/// Relative local x offset for each 2-second leg; a negative value sends the belt left first.
	/// </summary>
	public float speed = -4.0f;
	public Transform LeftAnchor;
	
	public Vector3 makeCupPos = Vector3.zero;
	public Vector3 deleteCupPos = Vector3.zero;
	private Tweener tween;

	private List<Transform> cups = new List<Transform>();
	private List<GameBalanceData_ColorRGB_Item> cupColorList = new List<GameBalanceData_ColorRGB_Item> ();

	public void StartMove()
	{
		isSpeedChange = false;

		// Cups appear 4.5 units to the right of where the belt is when movement starts.
		makeCupPos = transform.position + new Vector3(4.5f,0,0);
		deleteCupPos = LeftAnchor.transform.position;

		MakeCup ();
		ChangeMove ();
	}
	
	public void ChangeMove()
	{
		GamePlay.Instance.gamePlayManager.conveyorBelt.StartMove ();
		if (tween != null) {
			tween.Kill ();
			tween = null;
		}
		// SetRelative with Yoyo moves by speed from the current x over 2 seconds, then back,
		// forever. OnStepComplete fires at each leg end, so a cup spawns every 2 seconds of tween
		// time.
		tween = transform
			.DOLocalMoveX( speed, 2 ,false)
				.SetRelative()
				.SetLoops(-1,LoopType.Yoyo)
				.SetEase(Ease.Linear)
				.OnStepComplete(()=>{
					MakeCup();
					if( isSpeedChange ){
						isSpeedChange = !isSpeedChange ;
						ChangeMove();
                        
                    }
                });
	}

	public void EndMove()
	{
		if (tween != null) {
			tween.Kill ();
			tween = null;
		}
		// Returns the belt to local x 0, keeping y and z.
		transform.localPosition = new Vector3 (0 , transform.localPosition.y , transform.localPosition.z);
	}

	public void DeleteCup()
	{
		for (int i = 0; i < cups.Count; i++) {
			// Only cups at or left of deleteCupPos.x that the pool still counts as spawned are
			// paid out and removed.
			if (cups[i].position.x <= deleteCupPos.x && PoolManager.Pools ["GamePlayPoolManager"].IsSpawned (cups [i])) {
				var cup = cups [i].GetComponent<Cup> ();


				if (!cup.IsInSugar) {
					GamePlay.Instance.speech_bubble.Play_ToBad (cup.badGold);
					GamePlay.Instance.gameLocalDataManager.AddCoin (cup.badGold);
					Singleton<GameScoreManager> .Instance.AddGold (cup.badGold);
				} else {
					GamePlay.Instance.speech_bubble.Play_Good (cup.goodGold);
					GamePlay.Instance.gameLocalDataManager.AddCoin (cup.goodGold);
					Singleton<GameScoreManager> .Instance.AddGold (cup.goodGold);
				}

				if (cup.IsCoupon == 2) {
				}


				PoolManager.Pools["GamePlayPoolManager"].Despawn(cups[i] );
				cups.RemoveAt(i);
				i--;
				// Stops after the first match, so one cup leaves per call.
				break;
			}
		}
	}

	public void MakeCup()
	{
		int cid = 0;
		int sum = 0;
		// Draws with weights keyed by ItemID % 100. With chances 3 and 1 the sum is 4; a draw of 0
		// to 2 picks the first item and 3 picks the second. An empty itemList leaves cid at 0.
		foreach (PData_Item item in GamePlay.Instance.gameBalanceManager.itemList) {
			sum += GamePlay.Instance.gameBalanceManager.Balance[item.ItemID % 100].chance;
		}
		int random = UnityEngine.Random.Range (0, sum);
		sum = 0;
		foreach (PData_Item item in GamePlay.Instance.gameBalanceManager.itemList) {
			sum += GamePlay.Instance.gameBalanceManager.Balance[item.ItemID % 100].chance;
			if( random < sum )
			{
				cid = item.ItemID % 100;
				break;
			}
		}
				
		Transform t = PoolManager.Pools["GamePlayPoolManager"].Spawn( "Cup_"+cid );
		t.SetParent(transform);
		t.position = makeCupPos;
		// Places the cup at local y 0 under the belt, whatever the spawn point's height.
		t.localPosition = new Vector3 (t.localPosition.x, 0,t.localPosition.z);
		t.localScale = new Vector3 (1, 1, 1);
		cups.Add(t);
		GameBalanceData_ColorRGB_Item cuprgb = null;
		cupColorList.Clear();


		int colorSum = 0;
		// Stops at the first entry whose lv exceeds the current level, so later entries are never
		// drawn.
		foreach (GameBalanceData_ColorRGB_Item rgb in GamePlay.Instance.gameBalanceManager.ColorRGB) {
			if( rgb.lv <= Singleton<GameScoreManager>.Instance.currentLevel ){
				cupColorList.Add (rgb);
				colorSum += rgb.chance;

			}else{
				break;
			}
			}
		int colorRandom = UnityEngine.Random.Range (0, colorSum);
		colorSum = 0;
		var size = 0;
		foreach( GameBalanceData_ColorRGB_Item rgb in cupColorList ){
			colorSum += rgb.chance;
			// size ends as the 1-based index of the chosen colour.
			size ++;
			if( colorRandom < colorSum )
			{
				cuprgb = rgb;
				break;
			}
			
		}

		var cup = t.GetComponent<Cup> ();
		cup.goodGold = GamePlay.Instance.gameBalanceManager.Balance [cid].getGold_Good ;
		cup.badGold = GamePlay.Instance.gameBalanceManager.Balance [cid].getGold_Toobad ;
		// Scale follows the chosen colour's position in the unlocked list.
		cup.SetScale (size);
		cup.CheckCoupon ();
		cup.Images_Cup.color = new Color32((byte)cuprgb.r,(byte)cuprgb.g,(byte)cuprgb.b,255);
		
	}

}
