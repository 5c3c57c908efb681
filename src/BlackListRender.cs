/*
 * An ARender subclass whose refreshView and onClickRender overrides add no work of their own.
 */
using UnityEngine;
using UnityEngine.UI;
using data;
public class BlackListRender : ARender
{
    public BlackListRender()
    {
    }
    protected override void refreshView()
    {

    }
    public override void onClickRender()
    {

    }
}
