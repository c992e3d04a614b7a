/*
 * Counts ball entries toward mission 4 while "Consec4" holds "MIS4" and "Mis4" is not unlocked.
 * The count is stored in PlayerPrefs and stops at 250. Start resets the stored count to 0 each
 * time the scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class mission_4_pdlRIGHT : MonoBehaviour
{
    int bounces;

    public Text missionText;
    void Start()
    {
        PlayerPrefs.SetInt("PaddleBounceMission4", 0);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ball" && PlayerPrefs.GetString("Consec4")=="MIS4" && PlayerPrefs.GetString("Mis4")!="UnLocked")
        {

            bounces = PlayerPrefs.GetInt("PaddleBounceMission4");

            if (bounces < 250)
            {
                bounces++;
                missionText.text = bounces + "/250";
            }
            PlayerPrefs.SetInt("PaddleBounceMission4", bounces);
            // At 250 the unlock keys are written, and setting "Mis4" ends further counting through
            // the check above.
            if (bounces >= 250)
            {
                PlayerPrefs.SetString("Mission4", "UnLocked");
                PlayerPrefs.SetString("Mis4", "UnLocked");// After Game Over DIsable Other missions
                PlayerPrefs.SetString("AfterGameOverMissionAppear", "Mission4");
                PlayerPrefs.SetString("SelectedMission", "Mission4");
                
                missionText.text = "DONE";

            }
        }
    }
}
