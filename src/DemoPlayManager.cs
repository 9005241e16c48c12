/*
 * Tracks whether a demo is running with two states. Play moves None to Demo and Stop moves Demo
 * back to None; a call made in the other state does nothing.
 */
using UnityEngine;

public class DemoPlayManager : Singleton<DemoPlayManager>
{
    protected DemoPlayManager() { }

    public enum State
    {
        None,
        Demo
    }
    public State currentState;
    void Start()
    {
        currentState = State.None;
    }

    public void Play()
    {
        if(currentState == State.None)
        {
            currentState = State.Demo;
        }
    }

    public void Stop()
    {
        if (currentState == State.Demo)
        {
            currentState = State.None;
        }
    }
}
