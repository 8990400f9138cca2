/*
 * Abstract base for a paged handbook section: a page index that starts at 1 and a total page
 * count, with subclasses deciding whether previous and next pages exist.
 */
using UnityEngine;

public abstract class BookSection
{
	#region 字段

	private int index = 1;

	public int ToTalPages = 0;

	#endregion 字段

	#region 属性

	public int PageIndex
	{
		get
		{
			return index; 
		}

		set
		{
			index = value;
		}
	}

	public abstract bool IsContainNextPage { get;}

	public abstract bool IsContainLastPage { get;}

	#endregion 属性
	
	#region 方法

	protected BookSection() { }

	protected BookSection(int PageIndex)
	{
		this.PageIndex = PageIndex;
	}

	#endregion 方法
}
