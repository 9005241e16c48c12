/*
 * Requests version info from the server and picks which update prompt to show. Start hides the
 * overlay and both panels. CheckVersion sends the request, and Protocol_VersionCheck_Complete acts
 * on the reply. UpdateType 1 shows the dismissable panel when the daily check passes and otherwise
 * continues with NextStep. UpdateType 2 shows the store-only panel and does not call NextStep. Any
 * other type, or no update, continues at once. A failed response does nothing.
 */
using JsonFx.Json;
using UnityEngine;

namespace MiniGame
{
    //게임의 버젼을 체크하는 처리를 하는 스크립트
    public class GameVersionChecker : Singleton<GameVersionChecker>
    {
        //버젼 체크 오브젝트
        public GameObject VersionCheck;
        public GameObject Main_NewUpdateAvailable_Panel;

        public GameObject Main_NewUpdate_Panel;

        protected GameVersionChecker()
        {
        }

        // Start is called before the first frame update
        public void Start()
        {
            VersionCheck.SetActive(false);
            Main_NewUpdateAvailable_Panel.SetActive(false);
            Main_NewUpdate_Panel.SetActive(false);
        }

        //최신 업데이트 버젼을 서버로부터 받아와 버젼 처리를 실행하는 함수
        public void CheckVersion()
        {
            Protocol_VersionCheck.Request(Protocol_VersionCheck_Complete);
        }

        public void Protocol_VersionCheck_Complete(DefineType.ResponseCode rCode, string rDataStr)
        {
            if (rCode == DefineType.ResponseCode.Success)
            {
                var resData = JsonFx.Json.JsonReader.Deserialize<RES_VersionCheck>(rDataStr);
                
                if (resData.IsUpdate)
                {
                    if (resData.UpdateType == 1)
                    {
                        // The key includes AppVersion, so each new version gets its own daily
                        // check.
                        if (Singleton<BalanceDataManager>.Instance.CheckDaily("VersionCheck" + resData.AppVersion.ToString()))
                        {
                            VersionCheck.SetActive(true);

                            Main_NewUpdateAvailable_Panel.SetActive(true);
                        }
                        else
                        {
                            NextStep();
                        }
                    }
                    else if (resData.UpdateType == 2)
                    {
                        // Unlike type 1, nothing here calls NextStep, so the flow waits on this
                        // panel.
                        VersionCheck.SetActive(true);
                        Main_NewUpdate_Panel.SetActive(true);
                    }
                    else
                    {
                        NextStep();
                    }
                }
                else
                {
                    NextStep();
                }
            }
            else if (rCode == DefineType.ResponseCode.Fail)
            {
            }
        }

        public void NextStep()
        {
        }
    }
}
