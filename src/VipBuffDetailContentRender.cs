/*
 * A list item renderer that shows its data, read as a string, in the child Text.
 */
using UnityEngine.UI;

public class VIPBuffDetailContentRender : ARender
{
		protected override void refreshView ()
		{
            string txt = this.data as string;

            this.GetTUI<Text>("Text").text = txt;
		}
}
