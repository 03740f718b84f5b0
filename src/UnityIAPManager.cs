/*
 * Registers every entry of PurchaseProductArray with Unity IAP on first wake, and keeps the store
 * controller once initialization succeeds. Purchase starts a store purchase by array index. The
 * outcome comes back through ProcessPurchase, which runs the matching product's action, or through
 * OnPurchaseFailed, which calls the shared failure delegate. Until the controller arrives, or for
 * good if initialization fails, every Purchase goes straight to the failure delegate.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// アプリ内課金 (Unity IAP) の窓口。商品の並びは ConstValue.Purchase と同じ。
/// 購入完了でその商品の OnPurchaseComplete を呼び、失敗・キャンセルでは
/// OnPurchaseFailedDelegate を呼んで何も付与しない。
/// </summary>
public class UnityIAPManager : SingletonMonoBehaviour<UnityIAPManager>, IStoreListener
{
    /// <summary> PurchaseProductArray の添字 </summary>
    public enum ProductName
    {
        /// <summary>
        /// Each value is the array index of the product on the same row, so the enum and the array
        /// must keep the same order.
        /// </summary>
        SponsorButton,      //スポンサー
        FacilityButton,     //猛練習場
        LotteryButton3,     //スカウト (有料ちゅうせん)
        SeasoningButton,    //調味料
        FreezingButton,     //鮮度全回復
    }

    public PurchaseProduct[] PurchaseProductArray =
    {
        new PurchaseProduct("sponser", ProductType.NonConsumable),
        new PurchaseProduct("factory", ProductType.Consumable),
        new PurchaseProduct("scout", ProductType.Consumable),
        new PurchaseProduct("kagaku", ProductType.Consumable),
        new PurchaseProduct("freezing", ProductType.Consumable),
    };

    /// <summary> 課金処理の失敗・キャンセル時 </summary>
    public Action OnPurchaseFailedDelegate;

    private IStoreController storeController;

    protected override void AwakeAtOnce()
    {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (var product in PurchaseProductArray)
        {
            builder.AddProduct(product.ProductId, product.Type);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// 購入開始。結果は ProcessPurchase か OnPurchaseFailed に届く。
    /// </summary>
    public void Purchase(int index)
    {
        if (storeController == null)
        {
            Debug.Log("Purchase failed: store not initialized");
            callFailed();
            return;
        }
        // The index must be inside the array; the ProductName values give valid ones.
        storeController.InitiatePurchase(PurchaseProductArray[index].ProductId);
    }

    /// <summary>
    /// 購入の復元。Google Play はストア初期化時に所有アイテムを自ら復元するので、ここで頼むことはない。
    /// </summary>
    public void RestorePurchases()
    {
        Debug.Log("RestorePurchases: restored at initialization");
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("IAP initialize failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        foreach (var product in PurchaseProductArray)
        {
            // Only the first product with the same ID gets its action; an ID that is not in the
            // array grants nothing.
            if (product.ProductId == e.purchasedProduct.definition.id)
            {
                if (product.OnPurchaseComplete != null)
                {
                    product.OnPurchaseComplete();
                }
                break;
            }
        }
        // Complete is returned even when no product matches, so Unity IAP treats the transaction
        // as finished and does not deliver it again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase failed: " + product.definition.id + " " + reason);
        callFailed();
    }

    private void callFailed()
    {
        if (OnPurchaseFailedDelegate != null)
        {
            OnPurchaseFailedDelegate();
        }
    }
}
