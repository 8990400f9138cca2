/*
 * Shows up to three star objects on one difficulty icon, set through SetStars.
 */
using UnityEngine;
using clientmsg;


public class UI_ActivityDifficultyIcon : MonoBehaviour
{
    [SerializeField]
    private GameObject _stars1;
    [SerializeField]
    private GameObject _stars2;
    [SerializeField]
    private GameObject _stars3;

    public void SetStars(int starNum)
    {
        // Parent containers are activated first so that the stars chosen below can appear.
        _stars1.transform.parent.SetActiveExReal(true);
        _stars2.transform.parent.SetActiveExReal(true);
        _stars3.transform.parent.SetActiveExReal(true);

        _stars1.SetActiveEx(false);
        _stars2.SetActiveEx(false);
        _stars3.SetActiveEx(false);

        // Stars fill in order: starNum 2 shows the first two, 0 or less shows none, and anything
        // above 3 shows all three.
        if (starNum > 0)
        {
            _stars1.SetActiveExReal(true);
        }
        if (starNum > 1)
        {
            _stars2.SetActiveExReal(true);
        }
        if (starNum > 2)
        {
            _stars3.SetActiveExReal(true);
        }
    }
}
