/*
 * Shows a string in the attached UILabel, cutting it to fit the label's height and ending it with
 * an ellipsis.
 */
using System;
using UnityEngine;

public class LabelWarp
    : MonoBehaviour
{

    public void show(String str)
    {
        UILabel label = this.gameObject.GetComponent<UILabel>();
        label.text = str;
        string resultString;

        if (!label.Wrap(str, out resultString, label.height))
        {
            // On overflow, the last fitted character is replaced by "...".
            resultString = resultString.Substring(0, resultString.Length - 1);
            resultString += "...";
        }

        label.text = resultString;
    }
}
