/*
 * When created, fires a randomly chosen idle animation trigger on the assigned Animator; ShowIt
 * and HideIt have empty bodies.
 */
using UnityEngine;

public class UIRoleCtl : MonoBehaviour
{
    public Animator _ani;

    public void CreateIt()
    {
        if (_ani != null)
        {
            string carAniName = UICtlGlobal.UIRoleIdleAniName[Random.Range(0, UICtlGlobal.UIRoleIdleAniName.Count)];
            _ani.SetTrigger(carAniName);
        }
    }

    public void ShowIt()
    {
       
    }

    public void HideIt()
    {
        
    }

}
