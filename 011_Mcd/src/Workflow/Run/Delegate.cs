/*
 * Declares delegate types that combine typed inputs into one result, plus a parameterless
 * callback.
 */
namespace Workflow.Run
{
	/// <summary>
	/// A is the result; the other type parameters type the arguments in order.
	/// </summary>
	public delegate A EightInputCombiner<A, B, C, D, E, FF, GG, HH>(B b, C c, D d, E e, FF f, GG g, HH h);

	public delegate A EightInputCombiner<A, B, C, D, E, FF, GG, HH, II>(B b, C c, D d, E e, FF f, GG g, HH h, II i);

	public delegate void Callback();
}
