using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityScript.Lang;

namespace CompilerGenerated
{
	[Serializable]
	internal sealed class d
	{
		protected c target;

		public d(c from)
		{
			target = from;
		}

		public int Invoke(object lhs, object rhs)
		{
			return target.Invoke(RuntimeServices.UnboxInt32(lhs), RuntimeServices.UnboxInt32(rhs));
		}

		public static UnityScript.Lang.Array.Comparison Adapt(c from)
		{
			return new UnityScript.Lang.Array.Comparison(new d(from).Invoke);
		}
	}
}
