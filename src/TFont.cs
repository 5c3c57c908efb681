/*
 * In the editor and in play, Start sets the sibling Text's font to the built-in Arial and its
 * colour from fontColor. It runs once per Start, so changing fontColor afterwards is not reapplied
 * until Start runs again. Without a Text, nothing is changed beyond recording _oldFontColor.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class TFont : MonoBehaviour
{
    public FontColor fontColor;
	FontColor _oldFontColor;
    void Start()
    {
        Font         rFont       = null;
        // Used for any fontColor value the switch does not list.
        Color        rColor      = new Color(206f / 255f, 190f / 255f, 141f / 255f); // 默认：黄色 206, 190, 141

        rFont = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font ;

        switch( fontColor )
        {
            // Colours give 0-255 channel values divided by 255, while YELLOW gives 0-1 floats
            // directly.
            case FontColor.BLACK:
                rColor = new Color( 1f / 255f, 0f, 0f );
                break;
            case FontColor.BROWN:
                rColor = new Color( 153f / 255f, 127f / 255f, 110f / 255f );
                break;
            case FontColor.GREEN:
                rColor = new Color( 37f / 255f, 106f / 255f, 48f / 255f );
                break;
            case FontColor.LIGHT_GREEN:
                rColor = new Color( 105f / 255f, 150f / 255f, 127f / 255f );
                break;
            case FontColor.LIGHT_BROWN:
                rColor = new Color( 154f / 255f, 127f / 255f, 110f / 255f );
                break;
            case FontColor.RED:
                rColor = new Color( 187f / 255f, 24f / 255f, 24f / 255f );
                break;
            case FontColor.WHITE:
                rColor = new Color( 249f / 255f, 243f / 255f, 224f / 255f );
                break;
			case FontColor.ORANGE:
				rColor = new Color (204f / 255f, 150f / 255f, 56f / 255f);
				break;
                 case FontColor.BLUE:
                rColor = new Color(9f / 255f, 104f / 255f, 148f / 255f);
                break;
             case FontColor.GRAY:
                rColor = new Color(179f / 255f, 174f / 255f, 160f / 255f);
                break;
             case FontColor.YELLOW:
                rColor = new Color(0.694f, 0.565f, 0.102f);
                break;
        }

        Text rText = GetComponent<UnityEngine.UI.Text>();
        if (rText!=null)
        {
            rText.font = rFont;

            // BLACK leaves the Text's existing colour, even though its case computes one.
            if (fontColor != FontColor.BLACK)  rText.color = rColor;
        }
        _oldFontColor = fontColor;
    }
}
