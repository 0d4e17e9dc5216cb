/*
 * Finds, loads, saves and deletes career saves kept as JSON files in Unity's persistent data
 * folder. SaveCareer writes a career to a file named from the career's name with a "SCUU_" prefix
 * and an ".arx" extension. LoadAllCareerFiles scans the folder for names containing "scuu" and
 * stores their paths in saveFiles, which LoadLatestCareer then reads. The delete methods use the
 * same name test, and each step logs through Debug.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace AS
{
    public class SaveLoad
    {
        public List<string> saveFiles;

        public SaveLoad()
        {
        }

        /// <summary>
        /// Replaces saveFiles with a fresh list on each call, holding full paths as returned by
        /// Directory.GetFiles.
        /// </summary>
        public void LoadAllCareerFiles()
        {
            string[] files = Directory.GetFiles(Application.persistentDataPath);
            var filesList = new List<string>();
            foreach (var file in files)
            {
                // The match is case-insensitive and on the file name, so the "SCUU_" prefix
                // written by SaveCareerToFile is found here.
                if (Path.GetFileName(file).ToLower().Contains("scuu"))
                {
                    filesList.Add(file);
                    Debug.LogWarning("\tSave file found: " + file);
                }
            }
            saveFiles = filesList;
        }


        public void DeleteAllCareers()
        {
            string[] files = Directory.GetFiles(Application.persistentDataPath);
            foreach (var file in files)
            {
                if (Path.GetFileName(file).ToLower().Contains("scuu"))
                {
                    Debug.LogWarning("\tDeleting file: " + file);
                    File.Delete(file);
                }
            }
        }

        public void BackupThenDeleteAll()
        {
            string[] files = Directory.GetFiles(Application.persistentDataPath);
            foreach (var file in files)
            {
                if (Path.GetFileName(file).ToLower().Contains("scuu"))
                {
                    Debug.LogWarning("\tDeleting file: " + file);
                    File.Delete(file);
                }
            }
        }

        public Career LoadLatestCareer()
        {
            // Takes the most recently written entry of saveFiles, so LoadAllCareerFiles must run
            // first, and an empty list throws here.
            return LoadCareerFromFile(saveFiles.OrderByDescending(f => File.GetLastWriteTimeUtc(f)).First());
        }

        /// <summary>
        /// Returns false only for a null career; errors thrown while writing are not caught here
        /// and pass to the caller.
        /// </summary>
        public bool SaveCareer(Career c)
        {
            if (c == null)
                return false;
            SaveCareerToFile(c);
            return true;
        }

        void SaveCareerToFile(Career c)
        {
            // Careers with the same name map to the same path, so a career named "Alpha" is always
            // written to SCUU_Alpha.arx.
            var path = Path.Combine(Application.persistentDataPath, "SCUU_" + c.name + ".arx");
            Debug.LogWarning("Saving career to file: " + path);
            JsonSerializeClass.WriteToJsonFile<Career>(path, c, false);
            Debug.LogWarning("Saved file");
        }

        /// <summary>
        /// Any exception from reading or parsing is logged and turned into a null return, so
        /// LoadLatestCareer can return null.
        /// </summary>
        Career LoadCareerFromFile(string filePath)
        {
            Career c;
            try
            {
                Debug.LogWarning("Loading career from file: " + filePath);
                c = JsonSerializeClass.ReadFromJsonFile<Career>(filePath);
                Debug.LogWarning("Loaded file");
                return c;
            }
            catch (System.Exception e)
            {
                Debug.LogError(e.Message);
                return null;
            }
        }
    }
}
