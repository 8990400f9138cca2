/*
 * Sorts instances in ascending order of conditions; index travels along with the value being
 * compared.
 */
using System;

public class CommonSort : IComparable<CommonSort>
{
	public int index;
	public int conditions;

	public CommonSort ()
	{
	}

	public CommonSort (int index, int conditions)
	{
		this.index = index;
		this.conditions = conditions;
	}

	public int CompareTo(CommonSort other)
	{
		return conditions - other.conditions;
	}
}
