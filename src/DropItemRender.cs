/*
 * List item renderer that shows a DropItemVO's name and loads its icon sprite from the stored
 * path.
 */
using UnityEngine;

public class DropItemRender : ARender 
{

    public DropItemRender()
    {

    }

	override protected void refreshView(){
		var desc = (data as DropItemVO);
		this.GetTText ("Text").text = desc.name;
		this.GetTImage("icon").sprite = TResources.loadSprite(desc.icon);
	}

}
