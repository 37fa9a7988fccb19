/*
 * Decides whether the player may use an object by checking that every name in requiredItems
 * appears in the inventory. Matching ignores case, and the result is logged.
 */
using System.Collections.Generic;
using UnityEngine;

public class Interact : MonoBehaviour
{
    public string[] requiredItems;
    private bool canInteract;
    /// <summary>
    /// Counts the required items found in the inventory, case-insensitively; each counts once,
    /// however many copies are held.
    /// </summary>
    public bool interact(List<string> inventory)
    {
        Debug.Log("entered ");
        int neededItemsAmount = 0;
        // An empty inventory passes only when nothing is required.
        if(inventory.Count < 1){
            Debug.Log("is empty");
            if(requiredItems.Length != 0){
                return false;
            }
            return true;

        }

        foreach(string req in requiredItems){
            Debug.Log("req: "+req);

            foreach(string i in inventory){
                Debug.Log("item: "+i);
                if(i.ToLower() == req.ToLower()){
                    neededItemsAmount++;
                    break;
                }
            }
        }
        Debug.Log("need "+ requiredItems.Length + " have "+neededItemsAmount );
        // Example: requiredItems {"Keys","rope"} with inventory {"keys","KEYS"} counts 1 of 2, so
        // the result is false.
        if(neededItemsAmount == requiredItems.Length){
            return true;
        }else{
            return false;
        }
    }
}
