// Stand-in for the iTween animation asset: Hash builds the table from its pairs, and ScaleTo sets the
// scale that it names at once, with no tween in between.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Vector3 scale = target.transform.localScale;
        target.transform.localScale = new Vector3(Get(args, "x", scale.x), Get(args, "y", scale.y), Get(args, "z", scale.z));
    }

    static float Get(Hashtable args, string key, float current) => args.ContainsKey(key) ? (float)args[key] : current;
}
