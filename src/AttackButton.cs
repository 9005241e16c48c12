/*
 * Runs a cooldown button. A click sets isRun for two seconds and blocks further clicks for five
 * seconds while circleImg fills from 0 to 1. OnEnable clears both flags.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;
using System;

public class AttackButton : MonoBehaviour
{
    public bool isRun;

    private bool isRunButton;

    private float m_MoveVariable;

    public Image circleImg;


    public void OnEnable()
    {
        isRunButton = false;
        isRun = false;
    }
    public void ClickButton()
    {
        if (!isRunButton)
        {
            isRunButton = true;
            isRun = true;
            m_MoveVariable = 0f;
            DOTween.To(() => m_MoveVariable, x => m_MoveVariable = x, 1, 5).OnUpdate(delegate { circleImg.fillAmount = m_MoveVariable; }).OnComplete(delegate { isRunButton = false; });

            Observable.Timer(TimeSpan.FromSeconds(2)).Subscribe(_ =>
            {
                isRun = false;
            });
        }
    }
}
