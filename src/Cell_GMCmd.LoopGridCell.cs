/*
 * Shows one GM command in a looping grid and, when clicked, sends that command through the shared
 * TCP client singleton, either by its id or as typed text.
 */
using UnityEngine;

public class Cell_GMCmd:UI_LoopGridCell<int> {
    public UILabel cmdLabel;
	public UIInput cmdInput;
    public override void Init(int gmCmdId)
    {
        base.Init(gmCmdId);
		// Id -1 marks the free-entry cell, where the input replaces the label; any other id shows
		// its loaded description.
		if(gmCmdId == -1){
			cmdLabel.gameObject.SetActive(false);
			cmdInput.gameObject.SetActive(true);
		}
		else{
        	cmdLabel.text = CsharpSingleton<DataLoad>.Instance.GetGMCmdDesc(gmCmdId);
			cmdLabel.gameObject.SetActive(true);
			cmdInput.gameObject.SetActive(false);
		}
    }
    public void OnClickCmd(){
        if (_CellValue == -1)
        {
            // A newline is added to the typed text before it is sent.
            cmdInput.Append("\n");
            CsharpSingleton<TcpNetworkClient>.Instance.SendGMCmd(cmdInput.text);
        }
        else
        {
            CsharpSingleton<TcpNetworkClient>.Instance.SendGMCmdWithId(_CellValue);
        }
    }
}
