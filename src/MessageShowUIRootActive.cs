using UnityEngine;

/// <summary>
/// The root of the message boxes.
/// </summary>
public class MessageShowUIRootActive : MonoBehaviour
{
    public MessageShowActive message_down;
}
