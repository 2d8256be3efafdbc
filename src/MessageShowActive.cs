using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message box: shows a text in the Text on its object.
/// </summary>
public class MessageShowActive : MonoBehaviour
{
    public void Show(string text)
    {
        GetComponent<Text>().text = text;
    }
}
