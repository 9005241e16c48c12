/*
 * Singleton that reports internet reachability from an InternetReachabilityVerifier; IsConnected
 * is true only while the status is NetVerified. Start subscribes to status changes, and on an
 * Error status the handler reads the last error text.
 */
using UnityEngine;

public class IRVManager : Singleton<IRVManager>
{
	public InternetReachabilityVerifier irv;
	protected IRVManager(){}
	public bool IsConnected()
	{
		if( irv.status == InternetReachabilityVerifier.Status.NetVerified )
		{
			return true;	
		}

		return false;
	}

    void Start()
    {
        irv.statusChangedDelegate += new InternetReachabilityVerifier.StatusChangedDelegate(netStatusChanged);
    }

    private void netStatusChanged(InternetReachabilityVerifier.Status newStatus)
    {
        if (newStatus == InternetReachabilityVerifier.Status.Error)
        {
            string msg = irv.lastError;
            if (msg.Contains("no crossdomain.xml"))
            {
            }
            return;
        }
    }
}
