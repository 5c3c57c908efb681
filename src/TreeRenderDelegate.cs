using UnityEngine;

/// <summary>
/// Snapshot of a TecTreeRender's type and position, kept while the editor-placed marker is
/// replaced by a fresh render.
/// </summary>
public class TreeRenderDelegate
{
	public int type;
	public Vector3 pos;
}
