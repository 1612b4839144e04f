// Stand-in for the platform's app store (the billing service that UGUI_InAppHandler asks; no real
// store). It answers on the next frame, as a store's dialog would, and answers unpaid: only a
// test's own call to MarkPaid or MarkOwned lets a product through. Prices come from the catalogue
// its host gives it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AppStore
{
    static readonly HashSet<string> paid = new HashSet<string>();
    static readonly HashSet<string> owned = new HashSet<string>();

    public static void Purchase(string productId, Action<bool> onResult)
    {
        EngineHost.Later(() => onResult(paid.Remove(productId)));
    }

    /// <summary>The host's catalogue: each product's local price.</summary>
    public static Dictionary<string, string> Catalogue = new Dictionary<string, string>();

    public static void RequestPrices(string[] productIds, Action<Dictionary<string, string>> onPrices)
    {
        EngineHost.Later(() => onPrices(productIds.Where(Catalogue.ContainsKey).ToDictionary(id => id, id => Catalogue[id])));
    }

    public static void Restore(string[] productIds, Action<string> onRestored)
    {
        EngineHost.Later(() => Array.ForEach(productIds, id => { if (owned.Contains(id)) onRestored(id); }));
    }

    /// <summary>For tests only: the next purchase of this product is paid.</summary>
    public static void MarkPaid(string productId) { paid.Add(productId); }

    /// <summary>For tests only: this product is owned, and a restore hands it back.</summary>
    public static void MarkOwned(string productId) { owned.Add(productId); }
}
