/*
 * Loads targetScene when an object tagged "Player" collides with this one while holding every item
 * in requiredItems. The player is saved first, so the next scene can read its inventory and the
 * scene it came from.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    // Array to store required items
    public string[] requiredItems;
    //Target scene
    public string targetScene;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            int neededItemsAmount = 0;
            //if the player doesnt have nth
            if(collision.gameObject.GetComponent<PlayerController>().inventory.Count < 1){
                Debug.Log("is empty");
            }else{
                foreach(string req in requiredItems){
                foreach(string i in collision.gameObject.GetComponent<PlayerController>().inventory){
                    // Exact, case-sensitive match, unlike Interact; each required item counts once.
                    if(i == req){
                        neededItemsAmount++;
                        break;
                    }
                }
                }
            }

            // Example: requiredItems {"tools"} with inventory {"tools","rope"} counts 1 of 1, so
            // the scene changes.
            if(neededItemsAmount == requiredItems.Length){
                // Records this scene as lastScene, which LoadPlayer in the next scene uses to pick
                // the starting position.
                collision.gameObject.GetComponent<PlayerController>().SavePlayer();
                Debug.Log("lastScene"+ collision.gameObject.GetComponent<PlayerController>().lastScene);
                SceneManager.LoadScene(targetScene);
            }
        }
    }
}
