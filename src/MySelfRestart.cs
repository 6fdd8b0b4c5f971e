/*
 * Button handlers that reset the player, then either restart the run or return to the main menu
 * through the panel manager.
 */
using MelmeVel;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MySelfRestart : MonoBehaviour
{
    private void OnEnable()
    {
    
    }

    public void IRestart()
    {
        Player.self.Init();
       
        PanelManager.me.CanRestart();
    }

    public void IShowMenu()
    {
        
        Player.self.Init();
        PanelManager.me.ShowMainPanel();
    }

}
