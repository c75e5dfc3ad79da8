// Stand-ins for the services that cannot be had here: Unity Ads, Vungle, Google Play billing, games
// and saved games, and Android dialogs. Plain: ads are ready once initialised and report the video
// watched to its end; billing answers unpaid; the saved game is kept in a file here; what they would
// show on the device is shown by the start program. Answers come on the next frame, as the Java side
// answers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace UnityEngine
{
	static class Plugins
	{
		internal static void Reset()
		{
			Advertisements.Advertisement.initialized = false;
			Vungle.initialized = false;
			VungleAndroidManager.Reset();
			AndroidInAppPurchaseManager.Reset();
			GooglePlayConnection.ActionConnectionResultReceived = null;
			SA_Singleton<AndroidInAppPurchaseManager>.Reset();
			SA_Singleton<GooglePlayConnection>.Reset();
			SA_Singleton<GooglePlayManager>.Reset();
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool initialized;
		public static void Initialize(string gameId, bool testMode) { initialized = true; }
		public static bool IsReady() { return initialized; }
		public static void Show(string placementId, ShowOptions options)
		{
			Engine.Show("Unity Ads: rewarded video played to its end");
			Engine.Post(() => options?.resultCallback?.Invoke(ShowResult.Finished));
		}
	}
}

public static class Vungle
{
	internal static bool initialized;
	public static void init(string androidAppId, string iosAppId) { initialized = true; }
	public static bool isAdvertAvailable() { return initialized; }
	public static void playAd(bool incentivized, string user, int orientation)
	{
		Engine.Show("Vungle: video played to its end");
		Engine.Post(() =>
		{
			VungleAndroidManager.onAdStartEvent?.Invoke();
			VungleAndroidManager.onAdEndEvent?.Invoke();
		});
	}
}

public static class VungleAndroidManager
{
	public static Action onAdStartEvent;
	public static Action onAdEndEvent;
	internal static void Reset() { onAdStartEvent = null; onAdEndEvent = null; }
}

public class SA_Singleton<T> where T : new()
{
	static T current;
	public static T Instance { get { if (current == null) current = new T(); return current; } }
	public static T instance { get { return Instance; } }
	internal static void Reset() { current = default; }
}

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class BillingResult
{
	public bool isSuccess;
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;
	public BillingResult(bool success, int response, string message, GooglePurchaseTemplate purchase = null)
	{
		isSuccess = success; this.response = response; this.message = message; this.purchase = purchase;
	}
}

public class AndroidInventory
{
	public List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();
	public bool IsProductPurchased(string sku) { return purchases.Any(p => p.SKU == sku); }
}

public class AndroidInAppPurchaseManager
{
	public static Action<BillingResult> ActionProductPurchased;
	public static Action<BillingResult> ActionProductConsumed;
	public static Action<BillingResult> ActionBillingSetupFinished;
	public static Action<BillingResult> ActionRetrieveProducsFinished;

	public AndroidInventory inventory = new AndroidInventory();
	public readonly List<string> products = new List<string>();
	/// <summary>No payment can be made here: purchases fail. Only a test may set this to make the
	/// next purchases pay.</summary>
	public bool paysForTest;

	internal static void Reset()
	{
		ActionProductPurchased = ActionProductConsumed = ActionBillingSetupFinished = ActionRetrieveProducsFinished = null;
	}

	public void AddProduct(string sku) { products.Add(sku); }
	public void LoadStore() { Engine.Post(() => ActionBillingSetupFinished?.Invoke(new BillingResult(true, 0, "Setup successful."))); }
	public void RetrieveProducDetails() { Engine.Post(() => ActionRetrieveProducsFinished?.Invoke(new BillingResult(true, 0, "Inventory refresh done."))); }

	public void Purchase(string sku)
	{
		Engine.Post(() =>
		{
			if (!paysForTest || !products.Contains(sku))
			{
				ActionProductPurchased?.Invoke(new BillingResult(false, 6, "No payment can be made here."));
				return;
			}
			GooglePurchaseTemplate p = new GooglePurchaseTemplate { SKU = sku };
			inventory.purchases.Add(p);
			ActionProductPurchased?.Invoke(new BillingResult(true, 0, "Purchase successful.", p));
		});
	}

	public void Consume(string sku)
	{
		Engine.Post(() =>
		{
			GooglePurchaseTemplate p = inventory.purchases.FirstOrDefault(x => x.SKU == sku);
			if (p != null) inventory.purchases.Remove(p);
			ActionProductConsumed?.Invoke(p != null
				? new BillingResult(true, 0, "Consume successful.", p)
				: new BillingResult(false, 8, "Item not owned."));
		});
	}
}

public class AndroidMessage
{
	public static AndroidMessage Create(string title, string message)
	{
		Engine.Show("AndroidMessage " + title + ": " + message);
		return new AndroidMessage();
	}
}

public class GooglePlayConnectionResult
{
	public bool IsSuccess;
}

/// <summary>Sign-in stand-in: the connection succeeds on this machine alone.</summary>
public class GooglePlayConnection
{
	public static Action<GooglePlayConnectionResult> ActionConnectionResultReceived;
	public void Connect()
	{
		Engine.Post(() => ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult { IsSuccess = true }));
	}
}

/// <summary>Leaderboards kept here: the best score per board.</summary>
public class GooglePlayManager
{
	public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
	public void LoadLeaderBoards() { }
	public void SubmitScoreById(string leaderboardId, long score)
	{
		if (!scores.TryGetValue(leaderboardId, out long best) || score > best) scores[leaderboardId] = score;
	}
	public void ShowLeaderBoardsUI()
	{
		Engine.Show("Leaderboards: " + (scores.Count == 0 ? "no scores" : string.Join(", ", scores.Select(s => s.Key + " " + s.Value))));
	}
}

/// <summary>Saved-games stand-in: one saved game, a string, kept in a file on this machine, so that
/// two prefs files (two phones) can share one cloud.</summary>
public class GooglePlaySavedGames
{
	/// <summary>Where the saved game is kept; the start program and tests choose it.</summary>
	public static string FilePath = "Cloud.json";

	public void SaveGame(string data) { File.WriteAllText(FilePath, JsonSerializer.Serialize(data)); }

	/// <summary>Answers on the next frame with the saved game, or "" where none was saved.</summary>
	public void LoadGame(Action<string> loaded)
	{
		Engine.Post(() => loaded(File.Exists(FilePath) ? JsonSerializer.Deserialize<string>(File.ReadAllText(FilePath)) : ""));
	}
}
