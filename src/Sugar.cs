/*
 * Drives a pooled sugar's look and physics: Show makes it solid and able to score, Hide stops
 * physics and dims it to 0.2 alpha, and Delete fades it out, then returns it to the pool.
 */
using DG.Tweening;
using PathologicalGames;
using UnityEngine;

public class Sugar : MonoBehaviour
{
    public SpriteRenderer image;
    public Rigidbody2D rigidbody2D;
    public bool isGetScore;
    public bool isDelete;
    /// <summary>
    /// The fade started by Delete; Reset and Delete kill it so a stale fade cannot despawn a reused
    /// sugar.
    /// </summary>
    Tweener tween;
    public void Show()
    {
        rigidbody2D.simulated = true;
        image.color = new Color(image.color.r,image.color.g,image.color.b,1f);
        isGetScore = false;
        isDelete = false;
    }
    public void Hide()
    {
        rigidbody2D.simulated = false;
        image.color = new Color(image.color.r,image.color.g,image.color.b,0.2f);
        
        isGetScore = false;
        isDelete = false;
    }

    public void Reset()
    {
        if (tween != null)
        {
            tween.Kill();
            tween = null;
        }
    }
    
    public void Delete()
    {
        if (!isDelete)
        {
            // Set first so repeat calls, and RefreshBallArea, ignore a sugar already fading.
            isDelete = true;
            if (tween != null)
            {
                tween.Kill();
                tween = null;
            }
            // Alpha runs 1 to 0 over 0.2 seconds, then the sugar despawns and DeleteBall is
            // called.
            tween = DOVirtual.Float(1f, 0, 0.2f, (v) => { image.color = new Color(image.color.r,image.color.g,image.color.b,v);}).SetEase(Ease.Linear).OnComplete(
                    ()=>{
                        PoolManager.Pools["GamePlayPoolManager"].Despawn(transform);
                        GamePlay.Instance.gamePlayManager.DeleteBall();
                    }
                    
                );
        }
    }
}
