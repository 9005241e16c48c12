/*
 * Holds a cup's score multiplier and coupon state: SetScale readies the cup for reuse, then
 * CheckCoupon may show a coupon at the balance manager's chance.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class Cup : MonoBehaviour
{
    public bool IsInSugar;
    /// <summary>
    /// 0 means no coupon, 1 a coupon on show, 2 one claimed by sugar landing in the cup.
    /// </summary>
    public int IsCoupon;
    public GameObject CoffeeCouPon;
    public Cup_Inner cup_Inner;
    public TextMeshPro ScaleUpText;
    public SpriteRenderer Images_Cup;
    public int scale = 1;
    public int goodGold = 10;
    public int badGold = 10;
    public void SetScale(int s)
    {
        scale = s;
        ScaleUpText.text = scale + "X";
        IsInSugar = false;
        IsCoupon = 0;
        CoffeeCouPon.SetActive(false);
    }
    public void CheckCoupon()
    {
        float ran=Random.Range(0f,1f);
        if (ran < GamePlay.Instance.gameBalanceManager.CouponChance)
        {
            IsCoupon = 1;
            CoffeeCouPon.SetActive(true);
        }

    }

}
