using System;
using UnityEngine;
using UnityEngine.UI;

public class Debug_ : MonoBehaviour
{
    public void Bit(InputField text)
    {
        Debug.Log(text.text + " test");
        // Convert.ToInt16 throws on empty, non-numeric or out-of-range text, and nothing catches
        // it.
        GetComponent<AudioRenderer>().BITS_PER_SAMPLE = Convert.ToInt16(text.text);
    }
}
