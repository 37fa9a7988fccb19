/*
 * Component holding a speaker name and sentences for the dialogue box.
 */
using UnityEngine;


[System.Serializable]
public class Dialogue : MonoBehaviour
{
    public string name;

    [TextArea(3, 10)]
    public string[] sentences;
}
