/*
 * Shows a dialogue in a UI box one sentence at a time, typing each sentence out letter by letter.
 * StartDialogue opens the box, queues the sentences and shows the first. Each later
 * DisplayNextSentence call shows the next one, and a call on an empty queue closes the box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour
{
    public Text nameText;
    public Text dialogueText;
    public GameObject dialogBox;
    public Animator animator;

    [SerializeField] private Queue<string> sentences;
    public Button continueBtn;
    // Start is called before the first frame update
    void Start()
    {
        sentences = new Queue<string>();
    }

    public void StartDialogue(Dialogue dialogue)
    {
        dialogBox.SetActive(true);
        animator.SetBool("IsOpen", true);
        // Gives the continue button UI focus as soon as the box opens.
        continueBtn.OnSelect(null);
        continueBtn.Select();
        if(dialogue.name != null){
            nameText.text = dialogue.name;
        }

        // A fresh queue drops any sentences left over from an earlier dialogue that was not
        // finished.
        sentences = new Queue<string>();

        foreach(string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        if(sentences.Count == 0)
        {
            EndDialogue();
            return;
        }
        string sentence = sentences.Dequeue();
        // Stops the previous sentence's typing first, so only one TypeSentence writes into the
        // text at a time.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
    }

    IEnumerator TypeSentence(string sentence)
    {
        dialogueText.text = "";
        foreach(char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }
    }

    void EndDialogue()
    {
        animator.SetBool("IsOpen", false);
        dialogBox.SetActive(false);
    }
}
