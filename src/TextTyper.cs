using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Types a text into the Text on this object, one letter per step of scaled time.
/// </summary>
public class TextTyper : MonoBehaviour
{
    public float letterStep = 0.03f;

    string fullText = "";

    public void StartTexting(string text)
    {
        StartTexting(text, letterStep);
    }

    public void StartTexting(string text, float step)
    {
        StopAllCoroutines();
        fullText = text;
        StartCoroutine(Typing(step));
    }

    IEnumerator Typing(float step)
    {
        for (int i = 0; i <= fullText.Length; i++)
        {
            GetComponent<Text>().text = fullText.Substring(0, i);
            yield return new WaitForSeconds(step);
        }
    }

    /// <summary>
    /// Ends the typing with the whole text shown.
    /// </summary>
    public void Stop()
    {
        StopAllCoroutines();
        GetComponent<Text>().text = fullText;
    }
}
