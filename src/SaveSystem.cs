/*
 * Writes and reads a single player save as JSON in Unity's persistent data folder; each save
 * overwrites the file.
 */
using UnityEngine;
using System.IO;

public static class SaveSystem
{
    public static void SavePlayer(PlayerController player)
    {
        string path = Application.persistentDataPath+"/player.crdata";

        PlayerData data = new PlayerData(player);

        File.WriteAllText(path, JsonUtility.ToJson(data));
    }

    public static PlayerData LoadPlayer(){
        string path = Application.persistentDataPath+"/player.crdata";
        // Returns null when the file is missing or JsonUtility throws ArgumentException on its
        // text, so callers only need a null check.
        if(File.Exists(path)){
            Debug.Log("File found in "+path);

            PlayerData data;
            try{
                data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(path));
            }catch(System.ArgumentException){
                data = null;
            }

            return data;
        }else{
            Debug.Log("File not found in "+path);
            return null;
        }
    }
}
