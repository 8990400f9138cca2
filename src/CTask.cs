/// <summary>
/// Holds a quest id and completion flag from a server message; TaskData is looked up by TaskID on
/// first read and cached once found.
/// </summary>
public class CTask
{
    public int TaskID;
    public bool Completed;

    public CTask(clientmsg.QuestsListData data)
    {
        TaskID = (int)data.quests_id;
        Completed = data.b_complete;
    }

    TaskData m_TaskData;
    public TaskData TaskData
    {
        get
        {
            if (m_TaskData == null)
            {
                m_TaskData = CsharpSingleton<DataLoad>.Instance.GetTask(TaskID);
            }
            return m_TaskData;
        }
    }
}
