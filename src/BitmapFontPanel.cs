/*
 * Draws a string with sprites instead of a font. Each assignment to text clears the panel's
 * children and then adds one Image child per digit or comma. FontImages indices 0 to 9 hold the
 * digits and index 10 holds the comma.
 */
using UnityEngine;
using UnityEngine.UI;

public class BitmapFontPanel:MonoBehaviour
{
    public Sprite [] FontImages;

	private string m_strText;

    public string text
	{
		get{
			return m_strText;		
		}
		set{
			SetText( value );
		}
	}
	
	private void SetText(string strText)
	{
		m_strText = strText;
		
		RemoveALLChild();

		Sprite sFontImage = null;

		foreach(char c in m_strText)
		{
			switch( c )
			{
			case '0':sFontImage = this.FontImages[0];break;
			case '1':sFontImage = this.FontImages[1];break;
			case '2':sFontImage = this.FontImages[2];break;
			case '3':sFontImage = this.FontImages[3];break;
			case '4':sFontImage = this.FontImages[4];break;
			case '5':sFontImage = this.FontImages[5];break;
			case '6':sFontImage = this.FontImages[6];break;
			case '7':sFontImage = this.FontImages[7];break;
			case '8':sFontImage = this.FontImages[8];break;
			case '9':sFontImage = this.FontImages[9];break;
			case ',':sFontImage = this.FontImages[10];break;
			}
			
			if( sFontImage != null)
			{				
				GameObject vGameObject = new GameObject();
				vGameObject.name = "Image";
				// Passing false keeps the new child's local position, rotation and scale instead
				// of preserving its world placement.
				vGameObject.transform.SetParent(this.transform,false);
				Image vImage = vGameObject.AddComponent<Image>();
				vImage.sprite = sFontImage;
			}
		}
	}
	
	private void RemoveALLChild()
	{
        // Destroy is deferred until the end of the frame, so childCount does not shrink during
        // this loop and every old child is visited.
        for (int i = 0; i < this.transform.childCount; ++i)
        {
            GameObject.Destroy(this.transform.GetChild(i).gameObject);
        }
    }
}
