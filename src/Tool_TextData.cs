/*
 * Reads and writes text files at paths relative to Application.persistentDataPath, which each
 * method prepends with a slash. The loaders return null for a missing file instead of throwing,
 * and LoadTextFile also stores the full path of the last file it read in TestAppDataSavePath.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class Tool_TextData
{
    public static string TestAppDataSavePath;

    public static string LoadTextFile(string FilePath)
    {
        if (File.Exists(Application.persistentDataPath + "/" + FilePath))
        {
            TestAppDataSavePath = Application.persistentDataPath + "/" + FilePath;
            return File.ReadAllText((Application.persistentDataPath + "/" + FilePath), Encoding.UTF8);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Creates or overwrites the file. Without an Encoding argument WriteAllText writes UTF-8
    /// without a byte order mark, which matches the UTF-8 reads.
    /// </summary>
    public static void SaveTextFile(string FilePath, string savetext)
    {
        string MyFilePath = Application.persistentDataPath + "/" + FilePath;
        File.WriteAllText(MyFilePath, savetext);
    }

    public static List<string> LoadTextFileToLinesList(string FilePath)
    {
        if (File.Exists(Application.persistentDataPath + "/" + FilePath))
        {
            string[] files = LoadTextFileToLines(FilePath);

            List<string> ListFiles = new List<string>();
            ListFiles.AddRange(files);
            return ListFiles;
        }
        else
        {
            return null;
        }
    }

    public static string[] LoadTextFileToLines(string FilePath)
    {
        if (File.Exists(Application.persistentDataPath + "/" + FilePath))
        {
            return File.ReadAllLines((Application.persistentDataPath + "/" + FilePath), Encoding.UTF8);
        }
        else
        {
            return null;
        }

    }
}
