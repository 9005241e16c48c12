// Stand-in for EasyTouch's Gesture (HedgehogTeam.EasyTouch): the touched object and finger.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public GameObject pickedObject;
        public int fingerIndex;
    }
}
