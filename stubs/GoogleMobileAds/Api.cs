// Stands in for Google Mobile Ads (GoogleMobileAds.Api). No ad network is reached: a request is
// answered on the next frame, and it fills only when a test has set AdTesting.Fill.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public static class AdTesting
	{
		public static bool Fill;
		// What a shown rewarded video gives; none when not set.
		public static Reward Reward;
		public static readonly List<string> Requests = new List<string>();

		internal static void Later(Action action)
		{
			Action<int> once = null;
			once = frame =>
			{
				Host.FrameStarting -= once;
				action();
			};
			Host.FrameStarting += once;
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;
		bool destroyed;

		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			AdTesting.Requests.Add(this.adUnitId);
			bool fill = AdTesting.Fill;
			AdTesting.Later(() =>
			{
				if (this.destroyed)
				{
					return;
				}
				this.loaded = fill;
				if (!fill && this.OnAdFailedToLoad != null)
				{
					this.OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
				}
			});
		}

		public bool IsLoaded()
		{
			return this.loaded;
		}

		public void Show()
		{
			if (!this.loaded)
			{
				return;
			}
			this.loaded = false;
			AdTesting.Later(() =>
			{
				if (this.OnAdOpening != null)
				{
					this.OnAdOpening(this, EventArgs.Empty);
				}
				if (this.OnAdClosed != null)
				{
					this.OnAdClosed(this, EventArgs.Empty);
				}
			});
		}

		public void Destroy()
		{
			this.destroyed = true;
			this.loaded = false;
		}
	}

	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public static RewardBasedVideoAd Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new RewardBasedVideoAd();
				}
				return instance;
			}
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			AdTesting.Requests.Add(adUnitId);
			bool fill = AdTesting.Fill;
			AdTesting.Later(() =>
			{
				this.loaded = fill;
				if (fill)
				{
					Raise(this.OnAdLoaded);
				}
				else if (this.OnAdFailedToLoad != null)
				{
					this.OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
				}
			});
		}

		public bool IsLoaded()
		{
			return this.loaded;
		}

		public void Show()
		{
			if (!this.loaded)
			{
				return;
			}
			this.loaded = false;
			AdTesting.Later(() =>
			{
				// All four events fire in one frame here. The real SDK spreads them over playback
				// and rewards only a video watched through.
				Raise(this.OnAdOpening);
				Raise(this.OnAdStarted);
				if (AdTesting.Reward != null && this.OnAdRewarded != null)
				{
					this.OnAdRewarded(this, AdTesting.Reward);
				}
				Raise(this.OnAdClosed);
			});
		}

		void Raise(EventHandler<EventArgs> handler)
		{
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
