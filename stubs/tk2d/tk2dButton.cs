// Stand-in for 2D Toolkit's tk2dButton: a touched button sends the scene's wired messages to its target object.
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class tk2dButton : MonoBehaviour
{
    /// <summary>The scene's wiring: where the messages go and what they are.</summary>
    public GameObject targetObject;
    public string buttonDownMessage = "";
    public string buttonUpMessage = "";
    public string messageName = "";
    public bool sendArgument;
    public int argument;

    /// <summary>Wires the button as the scene does.</summary>
    public void Wire(GameObject target, string down, string up, string click)
    {
        targetObject = target;
        buttonDownMessage = down ?? "";
        buttonUpMessage = up ?? "";
        messageName = click ?? "";
    }

    void OnMouseDown()
    {
        if (enabled) Send(buttonDownMessage);
    }

    void OnMouseUp()
    {
        if (!enabled) return;
        Send(buttonUpMessage);
        Send(messageName);
    }

    void Send(string message)
    {
        if (string.IsNullOrEmpty(message) || targetObject == null) return;
        if (sendArgument) targetObject.SendMessage(message, argument);
        else targetObject.SendMessage(message);
    }
}
