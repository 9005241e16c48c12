/*
 * Drives the end-of-game results screen. Show swaps the gameplay UI for this panel, steps the
 * retry state, fills scores and honey through SetInfo, and starts PlayHoneyBox_Coroutine. That
 * coroutine flies each honey earned into the honey box, pays coins for boxes filled, lays out the
 * middle menu and enables the main button. resultCoinBox[0] is the honey needed per box, and [1]
 * and [2] bound the random coins paid per box. IsRetry allows one ad-paid retry: 0 permits it,
 * Click_Retry sets 1, Click_Retry_Complete ends at 3, the next Show moves 3 to 4, and the Show
 * after that returns it to 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using MiniGame;
using UnityEngine;
using UnityEngine.UI;

public class Result_Panel : MonoBehaviour
{
    public Transform Pos_1_1;
    public Transform Pos_2_1;
    public Transform Pos_2_2;
    public Transform Pos_3_1;
    public Transform Pos_3_2;
    public Transform Pos_3_3;

    public Transform HoneyMenu;
    public Transform ButtonVideoGold;
    public Transform ButtonFreeGold;
    public Transform ButtonReplay;

    public GameObject HoneyIcon;

    public Transform EffectPos;
    public Transform HoneyStartPos;
    public Transform HoneyEndPos;

    public Animator HoneyJarAnim;
    public Slider HoneyBoxProgressBar;

    public Text text_Score;
    public Text text_Best;
    public Text text_Honey;

    public Text boxHoneyCount;

    public ObscuredInt IsRetry = 0;

    public GameObject Button_Main_Center;
    public GameObject OnNetwork_ForMulti; 
    public GameObject Button_Retry;

    public void Click_ButtonDiamondAds()
    {
        Singleton<GameSoundManager>.Instance.PlayClick();

        // When no rewarded video is ready, the click only plays the sound.
        if (Singleton<AdsMediation>.Instance.IsIsAvailable_RewardedVideo())
        {
            Singleton<FirebaseAnalyticsManager>.Instance.LogEvent("ShowRewardedVideo");

            Singleton<AdsMediation>.Instance.ShowRewardedVideo();
        }
    }

    public void Click_ButtonDiamondBonus()
    {
        Singleton<GameSoundManager>.Instance.PlayClick();

        Singleton<FirebaseAnalyticsManager>.Instance.LogEvent("DiamondBonus_10");

        Singleton<LocalDataManager>.Instance.SetCoin(Singleton<LocalDataManager>.Instance.GetCoin() + 10);
    }

    /// <summary>
    /// Counts the rows to show and moves them to the matching Pos_N_M anchors. There is at most one
    /// gold slot (video or free), an optional retry row, and the honey menu, which always counts.
    /// For example, free gold plus retry gives MenuCount 3: gold at Pos_3_1, ButtonReplay at
    /// Pos_3_2, honey at Pos_3_3.
    /// </summary>
    public void CheckMiddleMenuCount()
    {
        Transform goldButton = null;
        Transform Replay_Game = null;

        ButtonVideoGold.gameObject.SetActive(false);
        ButtonFreeGold.gameObject.SetActive(false);
        ButtonReplay.gameObject.SetActive(false);

        int MenuCount = 0;
        if (Main.Instance.adsTickManager.IsShowAds() && Singleton<AdsMediation>.Instance.IsIsAvailable_RewardedVideo())
        {
            ButtonVideoGold.gameObject.SetActive(true);
            // goldButton is always null here, so the video gold button always takes the first slot
            // when it is shown.
            if (goldButton == null)
            {
                
                MenuCount++;
                goldButton = ButtonVideoGold;
            }
        }

        long endTime = Singleton<LocalDataManager>.Instance.GetFreeCoinTime();

        // GetFreeCoinTime is compared as a tick count, so free gold appears once UtcNow reaches
        // it.
        if (System.DateTime.UtcNow.Ticks >= endTime)
        {
            ButtonFreeGold.gameObject.SetActive(true);

            if (goldButton == null)
            {
                MenuCount++;
                goldButton = ButtonFreeGold;
            }
            else
            {
                // When both gold buttons qualify, free gold takes the one slot and the video
                // button is hidden, so MenuCount is not raised twice.
                goldButton.gameObject.SetActive(false);

                goldButton = ButtonFreeGold;
            }
        }

        // Retry is offered only while IsRetry is 0, that is, not during or right after a retried
        // game.
        if (IsRetry == 0)
        {
            if (Main.Instance.adsTickManager.IsShowAds() && Singleton<AdsMediation>.Instance.IsIsAvailable_RewardedVideo())
            {
                MenuCount++;
                Button_Retry.SetActive(true);
                Replay_Game = ButtonReplay;
            }
            else
            {
                Button_Retry.SetActive(false);
            }
        }

        MenuCount++;

        // MenuCount is 1, 2 or 3 here.
        if (MenuCount == 1)
        {
            HoneyMenu.position = new Vector3(HoneyMenu.position.x, Pos_1_1.position.y, HoneyMenu.position.z);
        }
        else if (MenuCount == 2)
        {
            // The button jumps 8 units right, then eases back to its original x over 0.5 seconds
            // with an overshoot.
            goldButton.position = new Vector3(goldButton.position.x + 8, Pos_2_1.position.y, goldButton.position.z);
            goldButton.DOMove(new Vector3(goldButton.position.x - 8, Pos_2_1.position.y, goldButton.position.z), 0.5f).SetEase(Ease.OutBack);

            HoneyMenu.DOMove(new Vector3(HoneyMenu.position.x, Pos_2_2.position.y, HoneyMenu.position.z), 0.5f).SetEase(Ease.OutBack);
        }
        else if (MenuCount == 3)
        {
            // A count of 3 requires both a gold slot and the retry row, so goldButton and
            // Replay_Game are both set here.
            goldButton.position = new Vector3(goldButton.position.x + 8, Pos_3_1.position.y, goldButton.position.z);
            goldButton.DOMove(new Vector3(goldButton.position.x - 8, Pos_3_1.position.y, goldButton.position.z), 0.5f).SetEase(Ease.OutBack);

            Replay_Game.position = new Vector3(Replay_Game.position.x + 8, Pos_3_2.position.y, Replay_Game.position.z);
            Replay_Game.DOMove(new Vector3(Replay_Game.position.x - 8, Pos_3_2.position.y, Replay_Game.position.z), 0.5f).SetEase(Ease.OutBack);

            HoneyMenu.DOMove(new Vector3(HoneyMenu.position.x, Pos_3_3.position.y, HoneyMenu.position.z), 0.5f).SetEase(Ease.OutBack);
        }
    }

    public void Click_FreeGold()
    {
        Main.Instance.main_FreeGold.Click_Button_Free();
    }

    public void Click_VideoGold()
    {
        Main.Instance.main_FreeGold.Click_Button_Video();
    }

    public void SetInfo()
    {
        // The best-score label is read after this save, so it reflects whatever SetBestScore
        // stored.
        Singleton<LocalDataManager>.Instance.SetBestScore(Singleton<GameScoreManager>.Instance.currentScore);

        text_Score.text = Singleton<GameScoreManager>.Instance.currentScore.ToString();

        text_Best.GetComponent<LocalizationItem>().SetText(Singleton<LocalDataManager>.Instance.GetBestScore());

        text_Honey.text = Singleton<GameScoreManager>.Instance.currentHoney.ToString();

        int myHoneyCount = Singleton<LocalDataManager>.Instance.GetHoney();

        // The box label starts from the saved honey, before this game's honey; the coroutine then
        // adds one per icon.
        SetHoneyBoxCount(myHoneyCount);

        // Honey carries over between games in boxes. For example, with resultCoinBox[0] = 10,
        // saved 7 and earned 5, the total is 12, giving 1 box and a saved remainder of 2.
        itemGetCount = (myHoneyCount + Singleton<GameScoreManager>.Instance.currentHoney) / int.Parse(GamePlay.Instance.gameBalanceManager.resultCoinBox[0]);
        int resetHoneyCount = (myHoneyCount + Singleton<GameScoreManager>.Instance.currentHoney) % int.Parse(GamePlay.Instance.gameBalanceManager.resultCoinBox[0]);

        Singleton<LocalDataManager>.Instance.SetHoney(resetHoneyCount);
    }

    public void Show()
    {
        if (Singleton<GameStartManager>.Instance.CurrentGameStartType == GameStartManager.GameStartType.Local)
        {
            Singleton<AdmobManager>.Instance.ShowBanner();

            Singleton<GameStartManager>.Instance.gamePlay_UI.SetActive(false);

            Main.Instance.gameObject.SetActive(true);

            Main.Instance.BackPanel.SetActive(false);

            Main.Instance.Main_Panel.gameObject.SetActive(false);

            Main.Instance.result_Panel.gameObject.SetActive(true);


            OnNetwork_ForMulti.SetActive(true);
            Button_Main_Center.SetActive(false);

            Button_Retry.SetActive(false);
            ButtonVideoGold.gameObject.SetActive(false);
            ButtonFreeGold.gameObject.SetActive(false);
            ButtonReplay.gameObject.SetActive(false);

            // This resets the honey menu to the single-row position before CheckMiddleMenuCount
            // lays the menu out again.
            HoneyMenu.position = new Vector3(HoneyMenu.position.x, Pos_1_1.position.y, HoneyMenu.position.z);

            if (IsRetry == 3)
            {
                IsRetry = 4;

                Button_Retry.SetActive(false);
            }
            else if (IsRetry == 4)
            {
                IsRetry = 0;
            }

            SetInfo();

            PlayHoneyBox();

            if (Singleton<IRVManager>.Instance.IsConnected())
            {
                // The score is parsed from the text SetInfo just wrote, so SetInfo must run first.
                int score = int.Parse(text_Score.text);

                Protocol_UpdateRank.Request(null, score, 0);
            }
        }
        else if (Singleton<GameStartManager>.Instance.CurrentGameStartType == GameStartManager.GameStartType.Offline)
        {
        }
    }

    public void PlayHoneyBox()
    {
        openItemCount = 0;
        // The coroutine is started by name, so the string must match the method name.
        StartCoroutine("PlayHoneyBox_Coroutine");
    }

    int openItemCount = 0;
    int itemGetCount = 0;
    public IEnumerator PlayHoneyBox_Coroutine()
    {
        // With no honey earned, the animation and rewards are skipped and the menu is laid out at
        // once.
        if (Singleton<GameScoreManager>.Instance.currentHoney > 0)
        {
            yield return new WaitForSeconds(1f);

            for (int i = 0; i < Singleton<GameScoreManager>.Instance.currentHoney; i++)
            {
                text_Honey.text = (int.Parse(text_Honey.text) - 1).ToString();

                GameObject honey = Instantiate(HoneyIcon);
                honey.transform.SetParent(EffectPos);
                honey.transform.localScale = new Vector3(1f, 1f, 1f);
                honey.transform.position = HoneyStartPos.position;

                List<Vector3> paths = new List<Vector3>();
                // One control point halfway between start and end, at the end's z, bends the
                // Catmull-Rom path.
                paths.Add(new Vector3(HoneyStartPos.position.x - (HoneyStartPos.position.x - HoneyEndPos.position.x) / 2, HoneyStartPos.position.y - (HoneyStartPos.position.y - HoneyEndPos.position.y) / 2, HoneyEndPos.position.z));
                paths.Add(HoneyEndPos.position);

                honey.transform.DOPath(paths.ToArray(), 0.7f, PathType.CatmullRom, PathMode.TopDown2D, 10).OnComplete(() =>
                {
                    Destroy(honey);

                    // The box count rises only when each icon lands, so it trails the launch loop.
                    AddHoneyBoxCount();
                });

                // Above 10 honey, launches are spread over about 2 seconds in total: 20 honey
                // gives 0.1 seconds each and 40 gives 0.05. Otherwise each launch waits 0.1
                // seconds.
                if (Singleton<GameScoreManager>.Instance.currentHoney > 10)
                {
                    yield return new WaitForSeconds(2f / Singleton<GameScoreManager>.Instance.currentHoney);
                }
                else
                {
                    yield return new WaitForSeconds(0.1f);
                }
            }

            // Pays the box count SetInfo worked out, since stored honey is already the remainder.
            openItemCount = itemGetCount;

            // 0.8 seconds is longer than the 0.7 second flight, so the last icon lands before the
            // reward appears.
            yield return new WaitForSeconds(0.8f);

            if (openItemCount > 0)
            {              
                GetHoneyBoxReward(openItemCount);
            }
        }

        CheckMiddleMenuCount();

        Button_Main_Center.SetActive(true);
    }

    private void GetHoneyBoxReward(int openItemCount)
    {
        int rewardCount = 0;
        for (int i = 0; i < openItemCount; i++)
        {
            // Integer Random.Range excludes its upper bound. For example, [1] = 10 and [2] = 20
            // give 10 to 19 coins per box.
            rewardCount += UnityEngine.Random.Range(int.Parse(GamePlay.Instance.gameBalanceManager.resultCoinBox[1]), int.Parse(GamePlay.Instance.gameBalanceManager.resultCoinBox[2]));
        }

        Main.Instance.main_RewardGold.Show(Main_RewardGold.GetType.Honey, rewardCount);
    }

    public void SetHoneyBoxCount(int count)
    {
        boxHoneyCount.text = count.ToString();
    }

    public void AddHoneyBoxCount()
    {
        HoneyJarAnim.Play("Play", -1, 0);

        // The count wraps to 0 at the box size. With size 10, a label of 9 becomes 10, which
        // resets to 0 and empties the bar.
        int count = int.Parse(boxHoneyCount.text) + 1;

        if (count == int.Parse(GamePlay.Instance.gameBalanceManager.resultCoinBox[0]))
        {
            count = 0;
        }

        boxHoneyCount.text = count.ToString();

        // Dividing by a float gives a fraction from 0 up to just under 1. Parsing with the
        // invariant culture keeps "." as the decimal point on every device.
        HoneyBoxProgressBar.value = count / float.Parse(GamePlay.Instance.gameBalanceManager.resultCoinBox[0], CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Click_Retry_Complete copies these into GameScoreManager, so a retried game continues from
    /// them.
    /// </summary>
    public ObscuredInt SaveScore = 0;
    public ObscuredInt SaveLevel = 0;
    
    void SetButton_NickName()
    {
        
    }

    public void Protocol_UpdateRank_Complete(DefineType.ResponseCode rCode, string rDataStr)
    {
        if (rCode == DefineType.ResponseCode.Success)
        {
            try
            {
                // A reply that fails to parse throws here, is logged below, and leaves
                // IsViewLoading unchanged.
                var resData = JsonFx.Json.JsonReader.Deserialize<RES_UpdateRank>(rDataStr);

                Singleton<NetworkManager>.Instance.IsViewLoading = true;

                if (Singleton<GameStartManager>.Instance.CurrentGameStartType == GameStartManager.GameStartType.Local)
                {
                }
                else if (Singleton<GameStartManager>.Instance.CurrentGameStartType == GameStartManager.GameStartType.Offline)
                {

                }
            }
            catch (Exception ex)
            {
                Debug.Log("Exception = " + ex.ToString());
            }
        }
        else if (rCode == DefineType.ResponseCode.Fail)
        {

        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Click_Rate()
    {
        Singleton<FirebaseAnalyticsManager>.Instance.LogEvent_UI("Button", "Rate");

        Application.OpenURL(Singleton<StaticSet>.Instance.OpenURLStore);
    }

    public void Click_Main_NoAds()
    {
        Singleton<GameSoundManager>.Instance.PlayClick();

        Singleton<GameStartManager>.Instance.ResetGame();

        Singleton<NetworkManager>.Instance.IsViewLoading = true;
    }

    public void Click_Main()
    {
        Singleton<GameSoundManager>.Instance.PlayClick();

        Singleton<GameStartManager>.Instance.ResetGame();

        try
        {
            // Errors from the interstitial are logged and swallowed, so IsViewLoading is still
            // set.
            Singleton<AdmobManager>.Instance.ShowInterstitial();
        }
        catch (Exception ex)
        {
            Debug.Log("Exception = " + ex.ToString());
        }

        Singleton<NetworkManager>.Instance.IsViewLoading = true;
    }

    public void Click_Main_ResetGameSaveData()
    {
        // Saved game data is wiped before the same path as Click_Main runs.
        GamePlay.Instance.gameLocalDataManager.ResetGameDatas();

        Click_Main();
    }

    public void ReplayGame()
    {

    }
    
    public void Click_EditNickName()
    {
        Singleton<GameSoundManager>.Instance.PlayClick();

        Main.Instance.result_SetNickName_Panel.Show();
    }

    public void Click_Retry()
    {
        // Retry needs an ad ready and an unused retry. In any other case the button is simply
        // hidden.
        if (Main.Instance.adsTickManager.IsShowAds() && Singleton<AdsMediation>.Instance.IsIsAvailable_RewardedVideo() && IsRetry == 0)
        {
            IsRetry = 1;
            Singleton<FirebaseAnalyticsManager>.Instance.LogEvent_UI("Button", "Retry");
            Singleton<FirebaseAnalyticsManager>.Instance.LogEvent("ShowRewardedVideo");
            Singleton<AdsMediation>.Instance.ShowRewardedVideo();

        }
        else
        {
            Button_Retry.gameObject.SetActive(false);
        }
    }

    public void Click_Retry_Complete()
    {
        if (Singleton<StaticSet>.Instance.IsLog)
        {
            print("Click_Retry_Complete ()");
        }

        IsRetry = 2;

        Button_Retry.gameObject.SetActive(false);

        GamePlay.Instance.gameLocalDataManager.ResetGameDatas();

        // Score and level are restored after GameStart, so they replace the values the new game
        // began with.
        Singleton<GameStartManager>.Instance.ResetGame();

        Singleton<GameStartManager>.Instance.GameStart();

        // This reads through Main.Instance.result_Panel, not this instance.
        Singleton<GameScoreManager>.Instance.currentScore = Main.Instance.result_Panel.SaveScore;
        Singleton<GameScoreManager>.Instance.currentLevel = Main.Instance.result_Panel.SaveLevel;
        Singleton<GameScoreManager>.Instance.SetText();

        // State 3 makes the next Show hide retry for that game's results.
        IsRetry = 3;
    }
}
