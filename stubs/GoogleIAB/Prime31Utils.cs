// Plain stand-in for the Prime31 plug-ins' Utils: logObject writes an object, or each item of a list, to the debug log.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(obj is IEnumerable<object> items ? "[" + string.Join(", ", items) + "]" : obj);
		}
	}
}
