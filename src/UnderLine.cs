/*
 * Draws an underline beneath a Text by filling a second Text, line, with underscores until it
 * roughly matches the text's width. It runs once in Awake, so later text changes are not
 * reflected. The line field must be assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class UnderLine : MonoBehaviour
{
    public Text line;
    private Text _text;

    private void Awake()
    {
        _text = GetComponent<Text>();
        InitLine();
        SetURLUnderLine();
    }

    /// <summary>
    /// Copying size, alignment and overflow makes underscore widths measure the same way as the
    /// source text.
    /// </summary>
    private void InitLine()
    {
        line.fontSize = _text.fontSize;
        line.alignment = _text.alignment;
        line.horizontalOverflow = _text.horizontalOverflow;
        line.verticalOverflow = _text.verticalOverflow;
    }


    private void SetURLUnderLine()
    {
        float preferreWidth = _text.preferredWidth;

        line.text = "_";
        float lineTextPreferredWidth = line.preferredWidth;

        // For example, a width of 100 and an underscore width of 8 gives 12.5, which Mathf.Round
        // rounds to the even value 12.
        int lineCount = (int)Mathf.Round(preferreWidth / lineTextPreferredWidth);

        // The loop starts at 1 because one underscore is already set, so at least one always
        // shows.
        for (int i = 1; i < lineCount; ++i)
        {
            line.text += "_";
        }
    }
}
