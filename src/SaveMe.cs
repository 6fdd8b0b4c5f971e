/*
 * Revive screen: on enable it fills in the run's stats, freezes the game with timeScale 0 and
 * starts an eight-second countdown coroutine. Each frame the coroutine asks the panel manager
 * whether a save was requested. If so and the player has enough crystals, it charges restartMoney,
 * puts the player back at lastPosition with four seconds of acceleration, restores time and
 * revives them. If the countdown runs out, time resumes and the ranking panel is shown.
 */
using System.Collections;
using System.Collections.Generic;
using MelmeVel;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveMe : MonoBehaviour
{
    public UILabel deathCount;
    private int rescueSeconds;

    public UILabel crystalLabel;
    public UILabel distanceLabel;
    public UILabel scoreLabel;

    public Transform lastPosition;
    
    public UILabel restartCost;
    public PanelManager myMenu;
    public int restartMoney;

    float rescueTime = 8f;


    void OnEnable()
    {
        rescueSeconds = (int) rescueTime;
        deathCount.text = string.Empty + rescueSeconds;
        crystalLabel.text = string.Empty + Player.self.attribute.CurCoin;
        distanceLabel.text = string.Empty + (int) Player.self.attribute.CurDistance;
        scoreLabel.text = string.Empty + (int) Player.self.attribute.CurScore;
        // Freezes scaled time; the countdown below therefore runs on real time.
        Time.timeScale = 0;
        restartCost.text = string.Empty + restartMoney;

        StartCoroutine(SelfSaveMe());
    }


    IEnumerator SelfSaveMe()
    {
        myMenu.NoBeenSaved();

        // Real-time deadline, since scaled time stands still at timeScale 0; frame yields still
        // resume.
        float time = Time.realtimeSinceStartup + rescueSeconds;
        while ((time - Time.realtimeSinceStartup) >= 0)
        {
            if (!myMenu.GetSaved())
            {
                // Shows the seconds remaining plus one, truncated; e.g. 7.3 s left shows 8.
                deathCount.text = string.Empty + (int) (time - Time.realtimeSinceStartup + 1);
                yield return 1;
            }
            else
            {
                if (PersistValues.self.CryStal >= restartMoney)
                {
                    PersistValues.self.CryStal -= restartMoney;
                    Player.self.transform.position = lastPosition.position;
                    Player.self.transform.rotation = lastPosition.rotation;
                    Player.self.accelerationLastTime = 4f;
                    Player.self.m_playerState = PlayerState.normal;
                    deathCount.text = string.Empty + (int) (time - Time.realtimeSinceStartup + 1);
                    Time.timeScale = 1;
                    Debug.Log("wo fu huo le");

                    Player.self.SetForwardDirection(lastPosition.forward);

                    myMenu.NoSaved();
                    


                    Player.self.Revived();
                    yield break;
                }
                else
                {
                    deathCount.text = string.Empty + (int) (time - Time.realtimeSinceStartup + 1);
                    yield return 1;
                }
            }

        }

        // Reached only when the countdown expires without a paid revive.
        Time.timeScale = 1;
        PanelManager.me.ShowRanking();
    }
}
