using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bar with the dialogue box: shows a heading and a message (the heading in errorColour for an
/// error) until CloseDialogueBox, which runs the callback given.
/// </summary>
public class Superbar : MonoBehaviour
{
    public GameObject dialogueBox;
    public Text heading;
    public Text message;
    public Color normalColour = Color.white;
    public Color errorColour = Color.red;

    private System.Action onClose;

    public void ShowDialogueBox(string title, string text, bool isError, System.Action closed = null)
    {
        heading.text = title;
        heading.color = isError ? errorColour : normalColour;
        message.text = text;
        onClose = closed;
        dialogueBox.SetActive(true);
    }

    public void CloseDialogueBox()
    {
        dialogueBox.SetActive(false);
        if (onClose != null) onClose();
    }
}
