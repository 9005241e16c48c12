/*
 * Shows a drag-aim indicator made of a start marker, a row of guide balls from the
 * "GamePlayPoolManager" pool, and a ball-count label. ShowBall respawns the guide balls and places
 * the start marker if it is hidden. DragBall spaces and scales the balls from the drag distance
 * and turns this object toward the drag, or clears the balls when the drag is zero or points too
 * low. HideBall and ClearGuideBallList return the balls to the pool and empty guideBallList.
 */
using System.Collections.Generic;
using DG.Tweening;
using PathologicalGames;
using TMPro;
using UnityAtoms;
using UnityAtoms.BaseAtoms;
using UnityEngine;
using UnityEngine.UIElements;

public class BallArrowView : MonoBehaviour
{
    public GameObject BallArrow;

    public GameObject StartPoint;

    public TextMeshPro BallCountText;

    public int guideBallCount;
    public float lineDistanceMin;
    public float lineDistanceMax;
    public float sensitivityUpDown;

    public float minDirY;

    public float defaultY;

    public List<Transform> guideBallList = new List<Transform>();

    public void ShowBall(Vector3 startPos)
    {
        ClearGuideBallList();

        ShowGuideBallList();

        if (!StartPoint.activeSelf)
        {
            StartPoint.SetActive(true);
            StartPoint.transform.position = startPos;
        }
    }

    public void DragBall(float distance, Vector3 dir)
    {
        // A zero-length drag, or a direction with y at or below minDirY, removes the guide balls
        // instead of showing them.
        if (distance > 0 && dir.y > minDirY)
        {
            ShowGuideBallList();

            for (int i = 0; i < guideBallList.Count; i++)
            {
                Transform guideBall = guideBallList[i];

                float distanceZ = lineDistanceMin;

                distanceZ += distance * sensitivityUpDown;

                if (distanceZ > lineDistanceMax)
                {
                    distanceZ = lineDistanceMax;
                }

                // lineDistanceMin also serves as the smallest scale. For example, with min 0.5,
                // max 2 and sensitivity 0.1, a distance of 5 gives spacing 1.0 and scale 0.5 + 0.5
                // * 0.5 = 0.75.
                float scale = lineDistanceMin + (1 - lineDistanceMin) * (1 / lineDistanceMax * distanceZ);

                // Ball i sits i spacings above defaultY, so ball 0 is always at defaultY.
                distanceZ = distanceZ * i + defaultY;

                guideBall.localPosition = new Vector3(0f, distanceZ + this.transform.localPosition.y, 0);
                guideBall.localScale = new Vector3(scale, scale, 1);

                // The signed angle is measured from the right axis; subtracting 90 turns the
                // object's up axis toward dir.
                transform.eulerAngles = new Vector3(0, 0, AngleBetweenVector2(Vector2.zero, dir) - 90);
            }
        }
        else
        {
            ClearGuideBallList();
        }
    }

    private float AngleBetweenVector2(Vector2 vec1, Vector2 vec2)
    {
        Vector2 difference = vec2 - vec1;
        // The sign makes the result run from -180 to 180 degrees instead of Angle's unsigned 0 to
        // 180.
        float sign = (vec2.y < vec1.y) ? -1.0f : 1.0f;
        return Vector2.Angle(Vector2.right, difference) * sign;
    }

    public void ShowGuideBallList()
    {
        if (!BallArrow.activeSelf)
            BallArrow.SetActive(true);

        // Spawning happens only when the list is short, so repeated DragBall calls reuse the same
        // pooled balls.
        if (guideBallList.Count < guideBallCount)
        {
            for (int i = 0; i < guideBallCount; i++)
            {
                var guideBall = PoolManager.Pools["GamePlayPoolManager"].Spawn("GuideBall");

                guideBall.SetParent(transform);
                guideBall.localPosition = new Vector3(0f, 0f, 0f);
                guideBall.localScale = new Vector3(1f, 1f, 1f);

                guideBallList.Add(guideBall);
            }
        }
    }

    public void SetBallCount(int c)
    {
        if (c > 0)
        {
            if (!BallCountText.gameObject.activeSelf)
                BallCountText.gameObject.SetActive(true);

            BallCountText.text = "x" + c.ToString();
        }
        else
        {
            BallCountText.gameObject.SetActive(false);
        }
    }

    public void HideBall()
    {
        if (StartPoint.activeSelf)
            StartPoint.SetActive(false);

        if (BallArrow.activeSelf)
        {
        }

        ClearGuideBallList();
    }

    void ClearGuideBallList()
    {
        if (BallArrow.activeSelf)
            BallArrow.SetActive(false);

        if (guideBallList.Count > 0)
        {
            for (int i = 0; i < guideBallList.Count; i++)
            {
                // Only balls the pool still counts as spawned are despawned. The list is then
                // cleared either way.
                if (PoolManager.Pools["GamePlayPoolManager"].IsSpawned(guideBallList[i]))
                {
                    PoolManager.Pools["GamePlayPoolManager"].Despawn(guideBallList[i]);
                }
            }

            guideBallList.Clear();
        }
    }
}
