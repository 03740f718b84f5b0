/*
 * Loads every sprite under SpriteDir into a name-keyed dictionary when the singleton initialises,
 * and serves lookups by name.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ResourcesData : SingletonMonoBehaviour<ResourcesData>
{
    public string SpriteDir;

    private Dictionary<String, Sprite> spriteDict = new Dictionary<String, Sprite>();

    protected override void AwakeAtOnce()
    {
        foreach (Sprite sprite in Resources.LoadAll<Sprite>(SpriteDir))
        {
            // Indexer assignment lets a later sprite with the same name replace an earlier one
            // instead of throwing.
            this.spriteDict[sprite.name] = sprite;
        }

        Resources.UnloadUnusedAssets();
    }

    public Sprite GetSprite(string name)
    {
        if (String.IsNullOrEmpty(name))
        {
            return null;
        }

        if (!this.spriteDict.ContainsKey(name))
        {
            throw new ArgumentException("Sprite [" + name + "] is not found.", "name");
        }

        return this.spriteDict[name];
    }
}
