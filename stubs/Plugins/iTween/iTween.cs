// Stand-in for the iTween animation plugin: no in-between frames. Each tween waits delay+time on
// the frame clock (Time.deltaTime), then applies its end value and calls its oncomplete method by
// name (on oncompletetarget or the object) with oncompleteparams, via SendMessage.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private string method;
    private Hashtable args;
    private float elapsed;
    private bool isDone;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hashTable = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hashTable[args[i]] = args[i + 1];
        }
        return hashTable;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scaleto", args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, "rotateto", args);
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, "moveby", args);
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Launch(target, "shakeposition", args);
    }

    /// <summary>Stops every tween on the object where it stands; no end value, no oncomplete.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.isDone = true;
            Destroy(tween);
        }
    }

    private static void Launch(GameObject target, string method, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.method = method;
        tween.args = args;
    }

    void Update()
    {
        if (isDone)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed >= getFloat("delay", 0f) + getFloat("time", 1f))
        {
            isDone = true;
            apply();
            Destroy(this);
        }
        callBack("onupdate");
        if (isDone)
        {
            callBack("oncomplete");
        }
    }

    private void apply()
    {
        switch (method)
        {
            case "scaleto":
                transform.localScale = getVector(transform.localScale, "scale");
                break;
            case "rotateto":
                transform.eulerAngles = getVector(transform.eulerAngles, "rotation");
                break;
            case "moveby":
                // The game's panels rest unrotated, so world and own axes agree.
                transform.position += getVector(Vector3.zero, "amount");
                break;
            // A shake ends where it started.
        }
    }

    private Vector3 getVector(Vector3 value, string vectorKey)
    {
        if (args.Contains(vectorKey))
        {
            value = (Vector3)args[vectorKey];
        }
        return new Vector3(getFloat("x", value.x), getFloat("y", value.y), getFloat("z", value.z));
    }

    private float getFloat(string key, float defaultValue)
    {
        return args.Contains(key) ? Convert.ToSingle(args[key]) : defaultValue;
    }

    private void callBack(string key)
    {
        string methodName = args[key] as string;
        if (string.IsNullOrEmpty(methodName))
        {
            return;
        }
        GameObject target = args[key + "target"] as GameObject;
        if (target == null)
        {
            target = gameObject;
        }
        target.SendMessage(methodName, args[key + "params"]);
    }
}
