/*
 * Spawns pooled visual effects under EffectPos and returns each one to the GamePlayPoolManager
 * pool after one second with a UniRx timer. Play_fx_Box_Crash only places a burst at a point.
 * Play_fx_GetHoney counts a honey at once and flies a token along a curve to a target. When the
 * second is up, it refreshes the score texts and restarts the Honey_Anim clip.
 */
using UnityEngine;
using System;
using UniRx;
using PathologicalGames;
using DG.Tweening;
using System.Collections.Generic;

public class GameEffectManager : MonoBehaviour
{
	public Transform EffectPos;
	public Animator Honey_Anim;

	public void Play_fx_Box_Crash(Vector3 worldPos)
	{
		Transform effect = PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].Spawn("fx_Box_Crash");
		effect.SetParent(EffectPos);
		effect.position = worldPos;
		effect.localScale = new Vector3(1, 1, 1);
		effect.localEulerAngles = Vector3.zero;

		Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
		{
			// The IsSpawned guard skips the despawn if the instance was already returned to the
			// pool.
			if (PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].IsSpawned(effect))
			{
				PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].Despawn(effect);
			}
		});
	}

	public void Play_fx_GetHoney(Vector3 startWorldPos, Vector3 endWorldPos)
	{
		Singleton<GameScoreManager>.Instance.AddHoney();

		Transform effect = PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].Spawn("Coffee_CouPon");
		effect.SetParent(EffectPos);
		effect.position = startWorldPos + new Vector3(0,0,-10);
		effect.localScale = new Vector3(1, 1, 1);
		effect.localEulerAngles = Vector3.zero;

		List<Vector3> paths = new List<Vector3>();
		// The waypoint is the midpoint of start and end, pushed to z -10. For example, start (0,0)
		// and end (4,2) give (2,1,-10).
		paths.Add(new Vector3(startWorldPos.x - (startWorldPos.x - endWorldPos.x) / 2, startWorldPos.y - (startWorldPos.y - endWorldPos.y) / 2, 0 )+ new Vector3(0, 0, -10));
		paths.Add(endWorldPos + new Vector3(0, 0, -10));
		
		effect.DOPath(paths.ToArray(), 1, PathType.CatmullRom, PathMode.Ignore);
		effect.DOScale(new Vector3(0.5f, 0.5f, 1), 1);

		Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
		{
			if (PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].IsSpawned(effect))
			{
				PathologicalGames.PoolManager.Pools["GamePlayPoolManager"].Despawn(effect);
			}
			Honey_Anim.Play("Play", -1, 0);
			Singleton<GameScoreManager>.Instance.SetText();
		});
	}
}
