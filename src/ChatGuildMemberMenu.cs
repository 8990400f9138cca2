using UnityEngine;

/// <summary>
/// Pop-up menu over a guild member in the chat screen; its buttons call UIChat's handlers.
/// </summary>
public class ChatGuildMemberMenu : MonoBehaviour
{
    public string RoleName = string.Empty;
}
