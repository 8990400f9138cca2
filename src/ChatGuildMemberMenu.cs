/*
 * A component that only holds a role name, empty until set.
 */
using UnityEngine;

public class ChatGuildMemberMenu : MonoBehaviour
{
    public string RoleName = string.Empty;
}
