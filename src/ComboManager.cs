/*
 * Counts consecutive combos and lights one image per step. Each AddCombo starts or extends the
 * combo and restarts a timer. If comboTime seconds pass with no new call, the count resets and
 * every image is hidden. Reset loads comboTime and comboDamage from balance data, parsed with the
 * invariant culture.
 */
using UnityEngine;
using UniRx;
using System.Globalization;

public class ComboManager : MonoBehaviour
{
    public GameObject[] ComboImgs;

    [HideInInspector]
    public int comboCount = 0;

    [HideInInspector]
    public bool comboContinue = false;

    [HideInInspector]
    public float comboTime = 3f;

    [HideInInspector]
    public float comboDamage = 0.1f;

    System.IDisposable timer = Disposable.Empty;

    public void Reset()
    {
        comboCount = 0;
        comboTime = float.Parse(Singleton<BalanceDataManager>.Instance.GetData("comboTime"), CultureInfo.InvariantCulture);
        comboDamage = float.Parse(Singleton<BalanceDataManager>.Instance.GetData("comboDamage"), CultureInfo.InvariantCulture);

        foreach(GameObject img in ComboImgs)
        {
            img.SetActive(false);
        }
    }

    public void AddCombo()
    {
        if(comboContinue == false)
        {
            comboContinue = true;
            comboCount = 1;
        }
        else
        {
            comboCount += 1;
        }

        // Counts above 7 keep rising but light no further image; ComboImgs needs at least 7
        // entries to reach index 6.
        if(comboCount <= 7)
        {
            ComboImgs[comboCount - 1].SetActive(true);
        }

        // Disposing the old timer first means only the latest countdown can end the combo; for
        // example, calls at 0 s and 2 s with comboTime 3 end it at 5 s.
        timer.Dispose();
        timer = Disposable.Empty;
        timer = Observable.Timer(System.TimeSpan.FromSeconds(comboTime)).Subscribe(_ =>
        {
            comboContinue = false;
            comboCount = 0;
            foreach (GameObject img in ComboImgs)
            {
                img.SetActive(false);
            }
        });
        print("AddCombo / comboCount = " + comboCount);
    }


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // A combo window still running when this object goes is ended with it.
    void OnDestroy()
    {
        timer.Dispose();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
