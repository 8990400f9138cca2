/*
 * Pairs a button label with a list of command strings.
 */
using System.Collections.Generic;

public class GMCmd
{
    public int id;
    public string buttonText;
    public List<string> listCmd = new List<string>();
}
