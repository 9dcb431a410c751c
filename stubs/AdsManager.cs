// Stand-in for the ad service the game calls, not the service: it shows no ad and prints one line
// naming each request.
public class AdsManager {
	public static readonly AdsManager Instance = new AdsManager();

	public void ShowHeyzapp(){ Request("ShowHeyzapp"); }
	public void ShowSmarBannnerAtTop(){ Request("ShowSmarBannnerAtTop"); }
	public void ShowInterstitial(){ Request("ShowInterstitial"); }

	static void Request(string ad){ System.Console.WriteLine("Ads: " + ad + " (stand-in, no ad shown)"); }
}
