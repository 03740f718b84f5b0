/*
 * Pairs a store product ID and type with an action; UnityIAPManager registers each ID with the
 * store and runs the action when that product's purchase completes.
 */
using System;
using UnityEngine.Purchasing;

/// <summary>
/// 課金商品。ストアの商品IDと種別、購入完了時の処理を持つ。
/// </summary>
[Serializable]
public class PurchaseProduct
{
    public string ProductId;
    public ProductType Type;

    /// <summary>
    /// 購入完了時に呼ばれる。ただのフィールドなので Delegate.Combine/Remove でも付け外しできる。
    /// </summary>
    public Action OnPurchaseComplete;

    public PurchaseProduct(string productId, ProductType type)
    {
        ProductId = productId;
        Type = type;
    }
}
