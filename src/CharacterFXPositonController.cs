using PathologicalGames;
using UnityEngine;

/// <summary>
/// Before this object is destroyed, pooled effects under each anchor go back to the pool and are
/// detached, so the destroy does not take them along.
/// </summary>
public class CharacterFXPositonController : MonoBehaviour
{
	public Transform Position_FxGun;
	public Transform Position_FxDash;
	public Transform Position_FxHit;
	public Transform Position_FxHeal;
	public Transform Position_FxLvUp;

	public void OnDestroy()
	{
		// Each anchor is optional; a null anchor is skipped.
		if(Position_FxGun != null)
		{
			int count = Position_FxGun.childCount;
			for(int i = count - 1; i >= 0; i--)
			{
				// Only children the pool tracks are despawned; other children are just detached in
				// the second pass. The loop runs from the last child, so a despawn that reparents a
				// child shifts none that are still to come.
				if(PoolManager.Pools["PoolManager"].IsSpawned(Position_FxGun.GetChild(i)))
				{
					PoolManager.Pools["PoolManager"].Despawn(Position_FxGun.GetChild(i));
				}
			}

			// The count is read again because despawning may have reparented some children
			// already; each detach shifts the next child to index 0.
			count = Position_FxGun.childCount;
			for(int i = 0; i < count; i++)
			{
				Position_FxGun.GetChild(0).SetParent(null);
			}
		}


		if(Position_FxDash != null)
		{
			int count = Position_FxDash.childCount;
			for(int i = count - 1; i >= 0; i--)
			{
				if(PoolManager.Pools["PoolManager"].IsSpawned(Position_FxDash.GetChild(i)))
				{
					PoolManager.Pools["PoolManager"].Despawn(Position_FxDash.GetChild(i));
				}
			}

			count = Position_FxDash.childCount;
			for(int i = 0; i < count; i++)
			{
				Position_FxDash.GetChild(0).SetParent(null);
			}
		}

		if(Position_FxHit != null)
		{
			int count = Position_FxHit.childCount;
			for(int i = count - 1; i >= 0; i--)
			{
				if(PoolManager.Pools["PoolManager"].IsSpawned(Position_FxHit.GetChild(i)))
				{
					PoolManager.Pools["PoolManager"].Despawn(Position_FxHit.GetChild(i));
				}
			}

			count = Position_FxHit.childCount;
			for(int i = 0; i < count; i++)
			{
				Position_FxHit.GetChild(0).SetParent(null);
			}
		}


		if(Position_FxHeal != null)
		{
			int count = Position_FxHeal.childCount;
			for(int i = count - 1; i >= 0; i--)
			{
				if(PoolManager.Pools["PoolManager"].IsSpawned(Position_FxHeal.GetChild(i)))
				{
					PoolManager.Pools["PoolManager"].Despawn(Position_FxHeal.GetChild(i));
				}
			}

			count = Position_FxHeal.childCount;
			for(int i = 0; i < count; i++)
			{
				Position_FxHeal.GetChild(0).SetParent(null);
			}
		}

		if(Position_FxLvUp != null)
		{
			int count = Position_FxLvUp.childCount;
			for(int i = count - 1; i >= 0; i--)
			{
				if(PoolManager.Pools["PoolManager"].IsSpawned(Position_FxLvUp.GetChild(i)))
				{
					PoolManager.Pools["PoolManager"].Despawn(Position_FxLvUp.GetChild(i));
				}
			}

			count = Position_FxLvUp.childCount;
			for(int i = 0; i < count; i++)
			{
				Position_FxLvUp.GetChild(0).SetParent(null);
			}
		}
	}
}
