using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
	}

	int Count(string line)
	{
		return Regex.Matches(output.ToString(), Regex.Escape(line)).Count;
	}

	[Fact]
	public void InterstitialIsShownOnceWithItsHandlersHeard()
	{
		new GameObject("ads").AddComponent<InterstitialAdMob>();
		Application.Run(0.1f);

		Assert.Equal(1, Count("Interstitial ad ca-app-pub-0000000000000000/0000000000 shown."));
		Assert.Equal(1, Count("HandleInterstitialLoaded event received."));
		Assert.Equal(1, Count("HandleInterstitialOpened event received"));
		Assert.Equal(1, Count("HandleInterstitialClosing event received"));
		Assert.Equal(1, Count("HandleInterstitialClosed event received"));
	}
}
