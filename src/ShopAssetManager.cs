/*
 * An asset type, made from the ShopItemsAsset menu entry, that holds an array of ShopItem records.
 */
using UnityEngine;
using Game.ShopItem;

[CreateAssetMenu(menuName = "ShopItemsAsset")]
public class ShopAssetManager : ScriptableObject
{
    public ShopItem[] shopItems;

}
