// Stand-in for the Android ad plugin com.example.googleplayplugin.playads; no ad network. A requested
// interstitial is ready at once and stays ready, as the next one loads when an ad closes.
namespace com.example.googleplayplugin
{
	public class playads
	{
		string unitId;
		public void playintads(string unitId) => this.unitId = unitId;
		public bool isInterstitialLoaded() => unitId != null;
		public void displayInterstitial() => Console.WriteLine("interstitial " + unitId + " shown");
	}
}
