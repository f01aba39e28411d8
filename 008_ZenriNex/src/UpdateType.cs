/*
 * Four update kinds, numbered 0 to 3 in their declared order.
 */
namespace ZenriNex
{
	public enum UpdateType { Update, Image, Insert, Delete };
}
