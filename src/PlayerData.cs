/*
 * Snapshot written to the save file: the player's inventory list, its lastScene, and the scene
 * active when the snapshot was built.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;

[System.Serializable]
public class PlayerData
{
    public List<string> inventory;
    public string sceneName;
    public string lastScene;

    public PlayerData(PlayerController player)
    {
        inventory = player.inventory;
        lastScene = player.lastScene;
        sceneName = SceneManager.GetActiveScene().name;
    }
}
