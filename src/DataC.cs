/*
 * Keeps the best score for each game mode and the last chosen mode. It stores them as text lines
 * in a file named data under Application.persistentDataPath: one line per mode in order, then the
 * mode index. Awake reads SceneC.SC, so that object must exist first.
 */
using UnityEngine;
using System.IO;

public class DataC : MonoBehaviour
{
    private int[] highestScores;

    public int[] HighestScores
    {
        get { return highestScores; }
    }

    public void Awake()
    {
        highestScores = new int[SceneC.SC.GameModesCount];
        for (var i = 0; i < SceneC.SC.GameModesCount; i++)
        {
            highestScores[i] = 0;
        }
        SceneC.SC.CurrentGameMode = 0;
        LoadData();
    }

    private void LoadData()
    {
        var bestScoreFilePath = Application.persistentDataPath + "/best score";
        var dataFilePath = Application.persistentDataPath + "/data";

        // A file named best score, if present, is renamed to data before reading.
        if (File.Exists(bestScoreFilePath))
        {
            File.Move(bestScoreFilePath, dataFilePath);
        }
        if (File.Exists(dataFilePath))
        {
            var file = File.Open(dataFilePath, FileMode.Open, FileAccess.Read);
            var reader = new StreamReader(file);
            string line;
            // Missing lines keep the defaults, so a shorter file still loads; a non-numeric line
            // makes int.Parse throw.
            for (var i = 0; i < SceneC.SC.GameModesCount; i++)
            {
                if ((line = reader.ReadLine()) != null)
                {
                    highestScores[i] = int.Parse(line);
                }
            }
            if ((line = reader.ReadLine()) != null)
            {
                SceneC.SC.CurrentGameMode = int.Parse(line);
            }
            reader.Close();
        }
    }

    public void SaveData()
    {
        var dataFilePath = Application.persistentDataPath + "/data";
        // FileMode.Create replaces any earlier file in full.
        var file = File.Open(dataFilePath, FileMode.Create, FileAccess.Write);
        var writer = new StreamWriter(file);
        for (var i = 0; i < SceneC.SC.GameModesCount; i++)
        {
            writer.WriteLine(highestScores[i]);
        }
        writer.WriteLine(SceneC.SC.CurrentGameMode);
        writer.Close();
    }

    /// <summary>
    /// Only raises the stored best for the current mode; a lower or equal score changes nothing.
    /// </summary>
    public void UpdateHighestScore(int newHighestScore)
    {
        if (highestScores[SceneC.SC.CurrentGameMode] < newHighestScore)
        {
            highestScores[SceneC.SC.CurrentGameMode] = newHighestScore;
        }
    }
}
