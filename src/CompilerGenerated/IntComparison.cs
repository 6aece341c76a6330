/*
 * Declares a delegate type that takes two ints and returns an int.
 */
namespace CompilerGenerated
{
	internal delegate int IntComparison(int lhs, int rhs);
}
