/*
 * Handles the main-menu buttons: starting the next scene in build order, quitting, resuming the
 * saved scene, and switching between the menu, options and credits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public PlayerData playerdata;
    public Animator animator;
    public void PlayGame()
    {
        // Loads the scene after the current build index; index 0 loads index 1.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void LoadGame()
    {
        playerdata = SaveSystem.LoadPlayer();
        // Without a readable save, the button does nothing.
        if (playerdata == null)
        {
            return;
        }
        SceneManager.LoadScene(playerdata.sceneName);
    }

    public void ChangeMenu()
    {
        animator.SetBool("IsOptions", true);
    }

    public void BackMenu()
    {
        animator.SetBool("IsOptions", false);

    }

    public void ChangeCredits()
    {
        SceneManager.LoadScene("Credits");
    }

    public void BackCredits()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
