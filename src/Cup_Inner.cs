/*
 * Scores sugar falling into the cup by adding the cup's scale to the score and tinting the sugar
 * with the cup's colour; a shown coupon is claimed with a honey effect flying to the honey
 * position.
 */
using UnityEngine;

public class Cup_Inner : MonoBehaviour
{
    public Cup cup;
	
    private void OnTriggerEnter2D(Collider2D other)
    {
        if ( other.gameObject.name.IndexOf("Sugar") > -1)
        {
            Sugar sugar = other.gameObject.GetComponent<Sugar>();
            // isGetScore keeps a sugar from scoring again on re-entry; Show and Hide clear it when
            // the sugar is reused.
            if (!sugar.isGetScore)
            {
                sugar.isGetScore = true;
                cup.IsInSugar = true;
                sugar.image.color = cup.Images_Cup.color;
                if (cup.IsCoupon == 1)
                {
                    cup.IsCoupon = 2;
                    cup.CoffeeCouPon.SetActive(false);
                    GamePlay.Instance.gameEffectManager.Play_fx_GetHoney(cup.CoffeeCouPon.transform.position,GamePlay.Instance.HoneyPos.position);
                    Singleton<GameSoundManager>.Instance.Play_Get();
                }
                Singleton<GameScoreManager>.Instance.AddScore(cup.scale);
                Singleton<GameSoundManager>.Instance.Play_Sugar();
            }
        }
    }
}
