using UnityEngine;

public class runDialogs : MonoBehaviour
{
    public DialogueManager dm;
    // Start is called before the first frame update
    void Start()
    {
        // Plays this object's dialogue as soon as the scene starts.
        dm.StartDialogue(transform.GetComponent<Dialogue>());
    }
}
