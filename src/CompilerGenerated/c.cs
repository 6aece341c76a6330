namespace CompilerGenerated
{
	internal delegate int c(int lhs, int rhs);
}
