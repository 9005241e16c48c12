// Stand-in for EasyTouch (HedgehogTeam.EasyTouch): static touch events raised by the host's touch input.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class EasyTouch
    {
        public delegate void TouchDownHandler(Gesture gesture);
        public delegate void TouchUpHandler(Gesture gesture);

        static TouchDownHandler touchDown;
        static TouchUpHandler touchUp;

        public static event TouchDownHandler On_TouchDown { add { touchDown += value; } remove { touchDown -= value; } }
        public static event TouchUpHandler On_TouchUp { add { touchUp += value; } remove { touchUp -= value; } }

        static EasyTouch()
        {
            EngineHost.Resetting += () => { touchDown = null; touchUp = null; };
        }

        // Host hooks: a finger goes down / up on the picked object.
        public static void RaiseTouchDown(GameObject picked, int finger = 0)
        {
            if (touchDown != null) touchDown(new Gesture { pickedObject = picked, fingerIndex = finger });
        }

        public static void RaiseTouchUp(GameObject picked, int finger = 0)
        {
            if (touchUp != null) touchUp(new Gesture { pickedObject = picked, fingerIndex = finger });
        }
    }
}
