/*
 * Wraps PlayerPrefs in a lazily created singleton component: enum member names and level numbers
 * become keys for int or string values, and DeleteAll or WriteDataToDisk write changes to disk
 * explicitly.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
    public enum DataType
    {
        CurrentLevel,
        AmountOfLaunches,
        PlayCount,
        MusicState,
        SFXState,
        CombinedAudioState,
        StarsCollected,
        Language,
        CollectingStars,
        UniquePlays,
    }

    private static DataManager instance;

    public static DataManager Instance
    {
        get
        {
            // The first access builds a GameObject named DataManager and attaches this component;
            // later accesses return that same instance.
            if (instance == null)
            {
                GameObject container = new GameObject();
                instance = container.AddComponent<DataManager>();
                container.name = "DataManager";
            }

            return instance;
        }
    }

    private DataManager() { }

    public void DeleteAll()
    {
        Debug.Log("Delete All");
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }

    public void SaveData(DataType myData, int myValue)
    {
        // The key is the enum member's name, so PlayCount is stored under "PlayCount"; renaming a
        // member loses its saved value.
        PlayerPrefs.SetInt(myData.ToString(), myValue);
    }

    public void IncreaseStarCount(int starsToAdd)
    {
        // A missing key reads as 0, so adding 3 to no saved stars stores 3, and adding -2
        // afterwards stores 1.
        int currentStars = GetData(DataType.StarsCollected);
        starsToAdd = starsToAdd + currentStars; //Negative integers to decrease.
        SaveData(DataType.StarsCollected, starsToAdd);
    }
     
    public int GetData(DataType myData)
    {
        return PlayerPrefs.GetInt(myData.ToString());
    }
    
    public void SetDefaultStates()
    {
        SaveData(DataType.MusicState, 1);
        SaveData(DataType.SFXState, 1);
        SaveData(DataType.CombinedAudioState, 1);
    }

    public void SaveData(DataType myData, string myValue)
    {
        PlayerPrefs.SetString(myData.ToString(), myValue);
    }
    
    public string GetDataString(DataType myData)
    {
        return PlayerPrefs.GetString(myData.ToString());
    }
    
    public void SaveLevel(int levelNumber, int levelState)
    {
        string level = levelNumber.ToString();
        // Level 5 is stored under "5", so level keys share one namespace with the enum-name keys
        // and with the names passed to ReturnLevelToLoad.
        PlayerPrefs.SetInt(level, levelState);
    }

    public int GetLevelState(int levelNumber)
    {
        string elementState = levelNumber.ToString();
        int state =PlayerPrefs.GetInt(elementState);
        return state;
    }

    public int ReturnLevelToLoad(string levelName)
    {        
        return PlayerPrefs.GetInt(levelName);
    }

    public void WriteDataToDisk()
    {
        PlayerPrefs.Save();
    }
}
