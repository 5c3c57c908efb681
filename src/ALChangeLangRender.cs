/*
 * List cell whose refreshView override leaves its view unchanged.
 */
using UnityEngine;

public class ALChangeLangRender : ARender
{
    public ALChangeLangRender()
    {

    }

    protected override void refreshView()
    {
        
    }
}
