/*
 * Delegates that convert an input into another value; the internal one is untyped and the public
 * one is generic.
 */
namespace LitJson
{
	internal delegate object ImporterFunc(object input);

	public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
}
