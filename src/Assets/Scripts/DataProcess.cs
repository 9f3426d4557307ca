/*
 * Persists player records in a text file under the persistent data path, one value per line, each
 * line prefixed by a two-digit key. SaveData first folds the current run's meters and score into
 * the best records, then rewrites the whole file. LoadData reads the file back line by line into
 * the shared test data on GameRoot. SaveLearningData rewrites the file with only the played count,
 * so after it runs the file holds that single line until the next SaveData.
 */
using UnityEngine;
using System.IO;  

public class DataProcess 
{
    /// <summary>
    /// Built once when the class is first used; all three methods read or write this one file.
    /// </summary>
    static string path = Application.persistentDataPath + "/GameData.txt";  

    public static void SaveData()
    {
        if (GameRoot.instance.testData.meters > GameRoot.instance.testData.topMeter)
            GameRoot.instance.testData.topMeter = GameRoot.instance.testData.meters;
        if (GameRoot.instance.testData.totalScore > GameRoot.instance.testData.topScore)
            GameRoot.instance.testData.topScore = GameRoot.instance.testData.totalScore;

        // The file is deleted and recreated, so each save replaces all earlier content rather than
        // appending to it.
        File.Delete(path);
        FileInfo f = new FileInfo(path);  
        StreamWriter w = f.CreateText();
        // Each line is the key followed directly by the value with no separator; e.g. a top score
        // of 350 is written as 00350.
        w.WriteLine("00" + GameRoot.instance.testData.topScore);   
        w.WriteLine("01" + GameRoot.instance.testData.topMeter);  
        w.WriteLine("02" + GameRoot.instance.testData.goldLeafNum); 
        w.WriteLine("03" + GameRoot.instance.testData.playedNum);
        w.WriteLine("04" + GameRoot.instance.testData.purchaseAD);
        w.Dispose();  
        w.Close(); 
    }

    public static void LoadData()
    {
        // With no file yet, the in-memory values are left as they are.
        if (!File.Exists(path))  
        {
            return; 
        }

        FileInfo f = new FileInfo(path);  
        StreamReader r = f.OpenText();
        string contentStr = "";
        while (!r.EndOfStream)
        {
            contentStr = r.ReadLine();
            // The first two characters select the field and the rest is the value; e.g. "02120"
            // gives key 2 and sets goldLeafNum to 120. Unknown keys fall to default and are
            // ignored.
            switch (int.Parse(contentStr.Substring(0, 2)))
            {
                case 0:
                    GameRoot.instance.testData.topScore = int.Parse(contentStr.Substring(2));
                    break;
                    
                case 1:
                    GameRoot.instance.testData.topMeter = int.Parse(contentStr.Substring(2));
                    break;
                    
                case 2:
                    GameRoot.instance.testData.goldLeafNum = int.Parse(contentStr.Substring(2));
                    break;
                    
                case 3:
                    GameRoot.instance.testData.playedNum = int.Parse(contentStr.Substring(2));
                    break;
                    
                case 4:
                    // The value was written from a bool, so its text is True or False, which
                    // bool.Parse accepts.
                    GameRoot.instance.testData.purchaseAD = bool.Parse(contentStr.Substring(2));
                    break;
                    
                default:
                    break;
            }
        }
        r.Close();
        r.Dispose();
    }

    public static void SaveLearningData()
    {
        File.Delete(path);
        FileInfo f = new FileInfo(path);  
        StreamWriter w = f.CreateText(); 
        w.WriteLine("03" + GameRoot.instance.testData.playedNum);
        w.Dispose();  
        w.Close(); 
    }
}
