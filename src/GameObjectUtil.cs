/*
 * Looks up UI and sprite components under a GameObject, given either the object itself or a name
 * to find it by. Each string overload resolves the name with CheckAndFind and passes the result to
 * the GameObject overload. That overload searches the object and its descendants and returns the
 * first match, or null.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System;

/// <summary>
/// GameObjectのユーティリティクラス.
/// </summary>
public static class GameObjectUtil
{
	// SpriteRendererコンポーネントを取得する
	public static SpriteRenderer GetSpriteRendererComponent(GameObject parent)
	{
		return GetComponentInChildren<SpriteRenderer> (parent);
	}
	public static SpriteRenderer GetSpriteRendererComponent(string parentName)
	{
		return GetSpriteRendererComponent(CheckAndFind(parentName));
	}

	// Buttonコンポーネントを取得する
	public static Button GetButtonComponent(GameObject parent)
	{
		return GetComponentInChildren<Button> (parent);
	}
	public static Button GetButtonComponent(string parentName)
	{
		return GetButtonComponent(CheckAndFind(parentName));
    }

    // Textコンポーネントを取得する
    public static Text GetTextComponent(GameObject parent)
    {
        return GetComponentInChildren<Text>(parent);
    }
    public static Text GetTextComponent(string parentName)
    {
        return GetTextComponent(CheckAndFind(parentName));
    }

    // Imageコンポーネントを取得する
    public static Image GetImageComponent(GameObject parent)
    {
        return GetComponentInChildren<Image>(parent);
    }
    public static Image GetImageComponent(string parentName)
    {
        return GetImageComponent(CheckAndFind(parentName));
    }
	
	// Componentを取得する
	public static T GetComponent<T>(string parentName, string componentName) where T : Component
	{
		return GetComponent<T> (CheckAndFind(parentName), componentName);
	}

	// Componentを取得する
	public static T GetComponent<T>(GameObject parent, string componentName) where T : Component
	{
		Component ret = null;
		// Searches the parent and its active descendants for components of type T and keeps the
		// first one whose GameObject name equals componentName; with no match the result is null.
		foreach (Component component in parent.GetComponentsInChildren(typeof(T))) {
			if (component.name == componentName) {
				ret = component;
				break;
			}
		}
		return ret as T;
	}

	// 親をチェックして返す.
	private static GameObject CheckAndFind(string name)
	{
		// GameObject.Find only sees active objects, so an inactive parent also ends in this
		// exception.
		var ret = GameObject.Find (name);
		if (ret == null) {
			throw new ArgumentException ("GameObject ["+name+"] is not found.", "name");
		}
		return ret;
	}

	// 指定静的型のコンポーネントを取得する
	private static T GetComponentInChildren<T>(GameObject parent) where T : Component
	{
		// Checks the parent first, then its active children depth-first; the result is null when
		// none of them has a T.
		return parent.GetComponentInChildren(typeof(T)) as T;
	}
}
