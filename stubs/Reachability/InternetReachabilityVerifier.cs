// Stand-in for Internet Reachability Verifier: checks the game server's address with an HTTP GET.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

public class InternetReachabilityVerifier : MonoBehaviour
{
    public enum Status { PendingVerification, NetVerified, Error, Offline }
    public delegate void StatusChangedDelegate(Status newStatus);

    public Status status = Status.PendingVerification;
    public string lastError = "";
    public StatusChangedDelegate statusChangedDelegate;

    // Seconds of unscaled time between checks while not verified.
    const float RetryDelay = 10f;

    static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
    Task<HttpResponseMessage> request;
    float wait;

    void Start() { Verify(); }

    // The request runs off the main thread; its result is applied here, on the main thread.
    void Update()
    {
        if (request != null)
        {
            if (!request.IsCompleted) return;
            Task<HttpResponseMessage> done = request;
            request = null;
            wait = RetryDelay;
            if (done.Status != TaskStatus.RanToCompletion)
                SetStatus(Status.Error, done.Exception != null ? done.Exception.GetBaseException().Message : "request timed out");
            else
            {
                using (HttpResponseMessage response = done.Result)
                {
                    if (response.IsSuccessStatusCode) SetStatus(Status.NetVerified, "");
                    else SetStatus(Status.Error, "HTTP " + (int)response.StatusCode);
                }
            }
            return;
        }
        if (status == Status.NetVerified) return;
        wait -= Time.unscaledDeltaTime;
        if (wait <= 0) Verify();
    }

    void Verify()
    {
        try
        {
            request = client.GetAsync(Singleton<NetworkManager>.Instance.ServerURL);
        }
        catch (Exception e)
        {
            wait = RetryDelay;
            SetStatus(Status.Error, e.Message);
        }
    }

    void SetStatus(Status newStatus, string error)
    {
        lastError = error;
        if (status == newStatus) return;
        status = newStatus;
        if (statusChangedDelegate != null) statusChangedDelegate(newStatus);
    }
}
