/*
 * Starts analytics and the first GUI flow when the splash scene opens, and adds one to the stored
 * UniquePlays count.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {
    public GUIFlow flowController;
	// Use this for initialization
	void Start () {
        AnalyticsController.Instance.Init();
       flowController.PlayFlow(0);

      int uniquePlays = DataManager.Instance.GetData(DataManager.DataType.UniquePlays);
      uniquePlays ++;

      DataManager.Instance.SaveData(DataManager.DataType.UniquePlays, uniquePlays);
    }

    public void LoadMainMenu()
    {
        Application.LoadLevel("gs_mainmenu");
    }
}
