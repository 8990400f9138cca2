/*
 * Five internal states: inside an array, inside an object, property, not a property, or value.
 */
namespace LitJson
{
	internal enum Condition
	{
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}
}
