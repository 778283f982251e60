// Stand-in for the iTween library, which no registry serves: no tween runs here, and each call
// prints what was asked.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween
{
	public enum LoopType { pingPong }

	public enum EaseType { easeInOutBounce }

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void FadeTo (GameObject target, Hashtable args)
	{
		Say ("FadeTo", target, args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Say ("RotateTo", target, args);
	}

	static void Say (string tween, GameObject target, Hashtable args)
	{
		Debug.Log ("iTween: " + tween + " " + target.name + " " + string.Join (", ", args.Keys.Cast<object> ().Select (k => k + " " + args [k])));
	}
}
