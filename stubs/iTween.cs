// Stand-in for iTween, the tweening asset: a tween jumps to its end at once. MoveTo and ScaleTo
// set the target ("position", "scale", or "x"/"y"); MoveFrom and ScaleFrom end where the object is.
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear, easeOutBack, easeInOutBack, easeOutElastic }
	public enum LoopType { pingPong }

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	static Vector3 Target(Vector3 v, Hashtable args, string key)
	{
		if (args[key] is Vector3 to) v = to;
		if (args.ContainsKey("x")) v.x = System.Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) v.y = System.Convert.ToSingle(args["y"]);
		return v;
	}

	public static void MoveTo(GameObject target, Hashtable args) { target.transform.position = Target(target.transform.position, args, "position"); }
	public static void ScaleTo(GameObject target, Hashtable args) { target.transform.localScale = Target(target.transform.localScale, args, "scale"); }
	public static void MoveFrom(GameObject target, Hashtable args) { }
	public static void ScaleFrom(GameObject target, Hashtable args) { }
	public static void Stop(GameObject target) { }
}
