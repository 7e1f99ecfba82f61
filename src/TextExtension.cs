using UnityEngine;
using UnityEngine.UI;

public static class TextExtension
{
    private static string non_breaking_space = "\u00A0"; //一个在断开的非中断空格字符。

    /// <summary>
    /// 设置富文本省略用 Unity5.3新功能
    /// </summary>
    public static void SetTextWithEllipsis(this Text textComponent, string value)
    {
        TextGenerator generator = new TextGenerator();

        RectTransform rectTransform = textComponent.GetComponent<RectTransform>();

        TextGenerationSettings settings = textComponent.GetGenerationSettings(rectTransform.rect.size);

        // Non-breaking spaces keep word wrap from breaking at spaces, so the visible count runs
        // until the rect is full.
        value = value.Replace(" ", non_breaking_space);
        
        generator.Populate(value, settings);

        int numberToShow = generator.characterCountVisible;
        string sString = value;
        if (value.Length > numberToShow)
        {
            // Keeps two fewer characters than fit and adds an ellipsis: if 10 fit, 8 plus "…" are
            // shown; if fewer than 2 fit, only "…".
            sString = value.Substring(0, System.Math.Max(numberToShow - 2, 0));
            sString += "…";
        }
            textComponent.text = sString;
    }
}
