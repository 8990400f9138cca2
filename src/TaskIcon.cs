/*
 * Draws one task entry: a name label, a tag sprite looked up from task data by index, a selection
 * highlight, and a finish and a receive flag. Init sets the index and name and then the tag;
 * NormalState, Completed and EnableReceive each set the two flags to one of three combinations,
 * and Empty clears the entry.
 */
using UnityEngine;

public class TaskIcon : MonoBehaviour
{
	[SerializeField]
	private UILabel m_LabelName;
	
	[SerializeField]
	private GameObject m_FinishFlag;
	
	[SerializeField]
	private GameObject m_ReceiveFlag;
	
	[SerializeField]
	private UISprite m_SpriteSelect;
	[SerializeField]
	private UISprite m_SpriteTag;
	
	private int m_Index;

    public int Index
    {
        get { return (m_Index); }
    }

	public void Init(int index, string name)
	{
		m_Index = index;
		m_LabelName.SetTextEx(name);

        TaskData data = CsharpSingleton<DataLoad>.Instance.GetTask(index);
        // If the data has no task for this index, the name is still set but the tag sprite keeps
        // whatever it showed before.
        if (data == null)
        {
            return;
        }

        m_SpriteTag.SetSpriteEx(data.TaskIcon, true);
	}

	public void Select(bool value)
	{
        MTExtensions.SetActiveEx(m_SpriteSelect, value);
	}
	
	public void NormalState()
	{
        MTExtensions.SetActiveEx(m_FinishFlag, false);
        MTExtensions.SetActiveEx(m_ReceiveFlag, false);
	}

    public void Completed()
	{
        MTExtensions.SetActiveEx(m_FinishFlag, true);
        MTExtensions.SetActiveEx(m_ReceiveFlag, false);
	}
	
	public void EnableReceive()
	{
        MTExtensions.SetActiveEx(m_FinishFlag, false);
        MTExtensions.SetActiveEx(m_ReceiveFlag, true);
	}
	
	public void Empty()
	{
		// Empty resets Index to 0 but leaves the tag sprite and the selection highlight as they
		// were.
		m_Index = 0;
        m_LabelName.SetTextEx(string.Empty);
        MTExtensions.SetActiveEx(m_FinishFlag, false);
        MTExtensions.SetActiveEx(m_ReceiveFlag, false);
	}
}
