/*
 * Sets the sibling AudioRenderer's BITS_PER_SAMPLE from input text, ignoring text that isn't a
 * valid short.
 */
using UnityEngine;
using UnityEngine.UI;

public class Debug_ : MonoBehaviour
{
    public void Bit(InputField text)
    {
        Debug.Log(text.text + " test");
        if (short.TryParse(text.text, out short bits))
            GetComponent<AudioRenderer>().BITS_PER_SAMPLE = bits;
    }
}
