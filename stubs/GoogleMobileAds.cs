// Stand-in for Google Mobile Ads: an interstitial loads at once; nothing is shown.
using System;

namespace GoogleMobileAds.Api
{
	public class BannerView { }

	public enum Gender { Male }

	public class AdRequest
	{
		public class Builder
		{
			/// <summary>
			/// Arguments are ignored here; the real builder adds them to the request.
			/// </summary>
			public Builder AddKeyword (string keyword) => this;
			public Builder SetGender (Gender gender) => this;
			public Builder SetBirthday (DateTime birthday) => this;
			public Builder TagForChildDirectedTreatment (bool tagForChildDirectedTreatment) => this;
			public Builder AddExtra (string key, string value) => this;
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class InterstitialAd
	{
		bool loaded;
		public InterstitialAd (string adUnitId) { }
		public void LoadAd (AdRequest request) => loaded = true;
		public bool IsLoaded () => loaded;
		public void Show () { }
	}
}
