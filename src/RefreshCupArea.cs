/*
 * Calls DeleteCup whenever an object whose name contains "Cup" enters this area.
 */
using PathologicalGames;
using UnityEngine;

public class RefreshCupArea : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if ( other.gameObject.name.IndexOf("Cup") > -1)
        {
            GamePlay.Instance.gamePlayManager.coffeCupPos.DeleteCup();
        }
    }
}
