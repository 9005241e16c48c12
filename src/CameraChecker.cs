/*
 * Raises the camera rig to the first row above screenPoint that has no blocks, and pulls the
 * camera back as the rig climbs. CheckCameraPosition casts rays through points 0.5 apart, six per
 * row from x -1.5 to 1.0, over up to 10 rows. A row counts as filled when any object hit has
 * "Block_" in its name. Reset returns the rig to its origin before checking.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;

public class CameraChecker : Singleton<CameraChecker>
{
    protected CameraChecker() { }

    public Camera mCamera;
    public Transform screenPoint;
    public Transform cameraMovePos;

    public float depth_1_Y = 6f;
    public float depth_1_Z = -15f;

    public float depth_2_Y = 9f;
    public float depth_2_Z = -17.5f;

    public float depth_3_Y = 12f;
    public float depth_3_Z = -20f;

    public void Reset()
    {
        cameraMovePos.localPosition = Vector3.zero;
        CheckCameraPosition();
    }

    public void CheckCameraPosition()
    {
        int returnLine = 0;
        bool check = false;
        for(int i = 0; i < 10; i++)
        {
            check = false;
            for (int j = 0; j < 6; j++)
            {
                Vector3 mPos = new Vector3(-1.5f + 0.5f * j, screenPoint.position.y + 0.5f * i, 0f);
                Ray ray = mCamera.ScreenPointToRay(mCamera.WorldToScreenPoint(mPos));
                RaycastHit[] hits = Physics.RaycastAll(ray, 100.0F);
                if (hits != null)
                {
                    foreach(RaycastHit hit in hits)
                    {
                        if (hit.collider.gameObject.name.IndexOf("Block_") > -1)
                        {
                            check = true;
                            break;
                        }
                    }
                }
                if (check)
                {
                    break;
                }
            }

            if (!check)
            {
                returnLine = i;
                break;
            }
        }

        // Example: rows 0 and 1 hold blocks and row 2 is empty, so returnLine is 2 and the rig
        // rises 1 unit; if all 10 rows are filled, returnLine stays 0.
        float lastY = cameraMovePos.localPosition.y + 0.5f * returnLine;
        cameraMovePos.DOLocalMoveY(lastY, 0.5f);

        // The thresholds are tested from the deepest down; if lastY + 6 is below depth_1_Y, the
        // camera's Z is left unchanged.
        if(lastY + 6f >= depth_3_Y)
        {
            mCamera.transform.DOLocalMoveZ(depth_3_Z, 0.5f);
        }
        else if (lastY + 6f >= depth_2_Y)
        {
            mCamera.transform.DOLocalMoveZ(depth_2_Z, 0.5f);
        }
        else if (lastY + 6f >= depth_1_Y)
        {
            mCamera.transform.DOLocalMoveZ(depth_1_Z, 0.5f);
        }
    }
}
