/*
 * Lets an IntComparison delegate serve as a UnityScript.Lang.Array.Comparison, which receives
 * object arguments: Adapt wraps the delegate, and each Invoke unboxes both arguments to int before
 * calling it.
 */
using System;
using Boo.Lang.Runtime;

namespace CompilerGenerated
{
	[Serializable]
	internal sealed class IntComparisonAdapter
	{
		protected IntComparison target;

		public IntComparisonAdapter(IntComparison from)
		{
			target = from;
		}

		public int Invoke(object lhs, object rhs)
		{
			// Both arguments go through RuntimeServices.UnboxInt32 first, so the wrapped
			// comparison only ever sees int values.
			return target.Invoke(RuntimeServices.UnboxInt32(lhs), RuntimeServices.UnboxInt32(rhs));
		}

		public static UnityScript.Lang.Array.Comparison Adapt(IntComparison from)
		{
			return new UnityScript.Lang.Array.Comparison(new IntComparisonAdapter(from).Invoke);
		}
	}
}
