using PathologicalGames;
using UnityEngine;

/// <summary>
/// Trigger area where sugar that missed the cups is used up.
/// </summary>
public class DestroyArea : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if ( other.gameObject.name.IndexOf("Sugar") > -1)
        {
            // A sugar already fading out in Delete is skipped, so each one uses up a ball once.
            if (PoolManager.Pools["GamePlayPoolManager"].IsSpawned(other.transform))
            {
                Sugar sugar = other.gameObject.GetComponent<Sugar>();
                if (!sugar.isDelete)
                {
                    sugar.Delete();
                }
            }
        }
    }
}
