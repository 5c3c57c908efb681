/*
 * Shows an event's difficulty as a colored label. SetDifficulty picks a text key and a color for
 * levels 1 to 4 and hides the panel for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifficultyPanel : MonoBehaviour 
{
    public Color SimpleColor;
    public Color GeneralColor;
    public Color DifficultyColor;
    public Color HellColor;

    /// <summary>
    /// Found under the child named "Text" in Awake. SetDifficulty writes its color and text, so
    /// Awake must have run before the first call.
    /// </summary>
    private Text m_pText;

    //------------------------------
    void Awake()
    {
        m_pText = transform.Find("Text").GetComponent<Text>();
    }

    //-------------------------------
    public void SetDifficulty(int nLevel)
    {
        gameObject.SetActive(true);
        string strDifficulty = string.Empty;
        // Levels 3 and 4 share one key and DifficultyColor. Any other value falls to default, for
        // example 0 or 5, which deactivates the panel and sets the color to white.
        switch (nLevel)
        {
            case 1:
                gameObject.SetActive(true);
                strDifficulty = LM.getText("com@DifficultySimple");
                m_pText.color = SimpleColor;
                break;
            case 2:
                gameObject.SetActive(true);
                strDifficulty = LM.getText("com@DifficultyGeneral");
                m_pText.color = GeneralColor;
                break;
            case 3:
                gameObject.SetActive(true);
                strDifficulty = LM.getText("com@DifficultyDifficult");
                m_pText.color = DifficultyColor;
                break;
            case 4:
                gameObject.SetActive(true);
                strDifficulty = LM.getText("com@DifficultyDifficult");
                m_pText.color = DifficultyColor;
                break;
            default:
                gameObject.SetActive(false);
                strDifficulty = string.Empty;
                m_pText.color = Color.white;
                break;
        }
        // Runs for every level, including the hidden default case, which passes an empty string
        // into the "com@Difficulty" text.
        LM.setText(m_pText, "com@Difficulty", strDifficulty);
    }
}
