/*
 * Sends sugar reaching this area back to the pool and asks for a replacement in the same colour.
 */
using PathologicalGames;
using UnityEngine;

public class RefreshBallArea : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if ( other.gameObject.name.IndexOf("Sugar") > -1)
        {
            // Objects already back in the pool are skipped, so they are not despawned twice.
            if (PoolManager.Pools["GamePlayPoolManager"].IsSpawned(other.transform))
            {
                Sugar sugar = other.gameObject.GetComponent<Sugar>();
                // Sugar fading out through Delete despawns itself.
                if (!sugar.isDelete)
                {
                    PoolManager.Pools["GamePlayPoolManager"].Despawn(other.transform);
                    GamePlay.Instance.gamePlayManager.MakeSuper_Refresh(sugar.image.color);
                }
            }

        }
    }
}
