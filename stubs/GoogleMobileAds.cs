// Stand-in for Google Mobile Ads. An ad service is not rebuilt: no network and no real ads. A
// blank ad loads on a later frame, a blank interstitial closes as soon as it is shown, and each
// thing that happens to an ad is logged; a destroyed ad raises nothing more.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize {
		public static AdSize Banner = new AdSize();
	}

	public enum AdPosition { BottomRight }

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	//	what a banner and an interstitial share
	public class Ad {
		public event EventHandler<EventArgs> AdLoaded;
#pragma warning disable 67	//	a blank ad never fails to load
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
#pragma warning restore 67
		protected bool loaded, destroyed;

		public void LoadAd(AdRequest request) {
			Ticker.Later(() => {
				if (destroyed) return;
				loaded = true;
				Log("loaded");
				AdLoaded?.Invoke(this, EventArgs.Empty);
			});
		}
		public void Destroy() {
			destroyed = true;
			Log("destroyed");
		}
		protected void Log(string what) { Debug.Log(GetType().Name + " " + what); }
	}

	public class BannerView : Ad {
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
		public void Show() { Log("shown"); }
		public void Hide() { Log("hidden"); }
	}

	public class InterstitialAd : Ad {
		public event EventHandler<EventArgs> AdClosed;
		public InterstitialAd(string adUnitId) { }
		public bool IsLoaded() { return loaded; }
		//	a blank interstitial closes as soon as it is shown
		public void Show() {
			Log("shown");
			Ticker.Later(() => {
				if (destroyed) return;
				Log("closed");
				AdClosed?.Invoke(this, EventArgs.Empty);
			});
		}
	}
}
