/*
 * Ends a round a single time when GameOver is called, either from other code or by pressing C in
 * Update. It switches the timeline state, logs an analytics event, saves local data and shows the
 * result panels with the final score and level. A flag blocks repeat runs until Reset clears it.
 */
using UnityEngine;

public class GameClearManager : MonoBehaviour
{
    public GameObject main;
    public GameObject main_Panel;

    public Result_Panel result_Panel;
    /// <summary>
    /// Set by GameOver and stays true until Reset, so later GameOver calls do nothing.
    /// </summary>
    public bool onlyOneGameOver = false;

    public void Update()
    {
        if(Input.GetKeyDown(KeyCode.C))
        {
            GameOver();
        }
    }

    //if ball count is 0, the game is over
    public bool CheckGameOver()
    {
        bool result = false;
        // Uses <= rather than ==, so a count of -1 also returns true.
        if (Singleton<GameScoreManager>.Instance.currentBall <= 0)
        {
            result = true;
        }
        return result;
    }

    public void Reset()
    {
        onlyOneGameOver = false;
    }

    public void GameOver()
    {
        if(!onlyOneGameOver)
       {
            onlyOneGameOver = true;
            Singleton<GameTimelineManager>.Instance.SetState(GameTimelineManager.State.GameClear_GameOver);
            Singleton<FirebaseAnalyticsManager>.Instance.LogEvent("GameOver");
            // The cups' gold of this round is stored, as a pause stores it.
            GamePlay.Instance.gameLocalDataManager.SaveLocalData();

            // Score and level are copied onto the shared result panel before either panel is
            // shown.
            Main.Instance.result_Panel.SaveScore = Singleton<GameScoreManager>.Instance.currentScore;
            Main.Instance.result_Panel.SaveLevel = Singleton<GameScoreManager>.Instance.currentLevel;
            Main.Instance.result_Comment_1_Panel.Show();
            result_Panel.Show();
        }      
    }
}
