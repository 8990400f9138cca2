/*
 * Delegates that write an object to a JsonWriter; the internal one is untyped and the public one
 * is generic.
 */
namespace LitJson
{
	internal delegate void ExporterFunc(object obj, JsonWriter writer);

	public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
}
