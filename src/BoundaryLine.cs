/*
 * Draws the four edges of a square region with child LineRenderers and shares drawn edges between
 * all instances through a static dictionary, so an edge already drawn by another boundary is
 * hidden instead of drawn twice. OnEnable gives each instance a unique key once and schedules
 * drawing 0.15 s later. OnDisable empties that instance's entry, so boundaries drawn after that no
 * longer treat its edges as taken.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoundaryLine : MonoBehaviour
{

	/// <summary>
	/// Indices 0 to 3 hold the four edges in drawing order, so at least four child LineRenderers
	/// are required.
	/// </summary>
	private LineRenderer[] _lines;
    private string _name = string.Empty;
    /// <summary>
    /// Static and shared by every BoundaryLine: key is an instance's generated name, value is the
    /// segments it currently shows.
    /// </summary>
    private static Dictionary<string, List<LineSegment>> _dic = new Dictionary<string, List<LineSegment>>();
    /// <summary>
    /// Source of the generated keys, giving "B0", "B1" and so on in enable order.
    /// </summary>
    private static int _index = 0;
    void OnDisable()
    {
        if (_dic.ContainsKey(_name))
        {
            _dic[_name].Clear();
        }
    }
    void OnEnable()
    {
        // The key is made only on the first enable, so re-enabling reuses the same name and list.
        if (_name == string.Empty)
        {
            _name = "B" + _index++;
            _dic[_name] = new List<LineSegment>();
        }
        if (_lines == null)
        {
            _lines = GetComponentsInChildren<LineRenderer>();
        }
        // showBoundaryLine checks enabled itself, because the component can be disabled during the
        // delay.
        Invoke("showBoundaryLine", 0.15f);
    }
    private void showBoundaryLine()
    {
        if (!enabled)
        {
            return;
        }
		// Each side is 512 tiles long. With tileSize 1 and pos0 at iso (0,0,0), the corners are
		// (512,0,0), (512,0,512) and (0,0,512), walked in order and closed back to pos0.
		int k = 512
			, kh = 512;
		float size = SetTileSize.instance.tileSize;
		Vector3 pos0 = ISOUtil.screenToIso(transform.parent.position);
		Vector3 pos1 = pos0 + new Vector3(k * size, 0, 0);
		Vector3 pos2  = pos1 + new Vector3(0, 0, kh * size);
		Vector3 pos3 = pos2 + new Vector3(-k * size, 0, 0);

		pos0 = ISOUtil.isoToScreen(pos0);
		pos1 = ISOUtil.isoToScreen(pos1);
		pos2 = ISOUtil.isoToScreen(pos2);
		pos3 = ISOUtil.isoToScreen(pos3);
        // Own old segments are removed first, otherwise a redraw would find its own previous edges
        // and hide every line.
        if (_dic.ContainsKey(_name))
        {
            _dic[_name].Clear();
        }
        LineSegment ls = new LineSegment(pos0, pos1);
        // Unity's Vector3 == allows a tiny tolerance, so corners that differ only by rounding
        // still count as the same edge.
        if (!hasTheSameLine(ls))
        {
            _lines[0].SetVertexCount(2);
            _lines[0].SetPosition(0, pos0);
            _lines[0].SetPosition(1, pos1);
            _lines[0].enabled = true;
            // Texture scale is 4 times the segment length, e.g. a length of 10 gives 40 repeats
            // along the line.
            _lines[0].sharedMaterial.mainTextureScale = new Vector2(4 * Vector3.Distance(pos0, pos1), 1);
            _dic[_name].Add(ls);
        }
        else
        {
            _lines[0].enabled = false;
        }
        ls = new LineSegment(pos1, pos2);
        if (!hasTheSameLine(ls))
        {
            _lines[1].SetVertexCount(2);
            _lines[1].SetPosition(0, pos1);
            _lines[1].SetPosition(1, pos2);
            _lines[1].enabled = true;
            _lines[1].sharedMaterial.mainTextureScale = new Vector2(4 * Vector3.Distance(pos1, pos2), 1);
            _dic[_name].Add(ls);
        }
        else
        {
            _lines[1].enabled = false;
        }
        ls = new LineSegment(pos2, pos3);
        if (!hasTheSameLine(ls))
        {
            _lines[2].SetVertexCount(2);
            _lines[2].SetPosition(0, pos2);
            _lines[2].SetPosition(1, pos3);
            _lines[2].enabled = true;
            _lines[2].sharedMaterial.mainTextureScale = new Vector2(4 * Vector3.Distance(pos2, pos3), 1);
            _dic[_name].Add(ls);
        }
        else
        {
            _lines[2].enabled = false;
        }
        ls = new LineSegment(pos3, pos0);
        if (!hasTheSameLine(ls))
        {
            _lines[3].SetVertexCount(2);
            _lines[3].SetPosition(0, pos3);
            _lines[3].SetPosition(1, pos0);
            _lines[3].enabled = true;
            _lines[3].sharedMaterial.mainTextureScale = new Vector2(4 * Vector3.Distance(pos3, pos0), 1);
            _dic[_name].Add(ls);
        }
        else
        {
            _lines[3].enabled = false;
        }
        // Sorting layer and order are set on every renderer, hidden ones included.
        for (int i = _lines.Length, j = 0; j < i; ++j)
        {
            _lines[j].sortingLayerName = "battleCity";
            _lines[j].sortingOrder = 0;
        }
    }
    /// <summary>
    /// Scans every instance's list, its own too, and matches a segment in either direction, so A to
    /// B equals B to A.
    /// </summary>
    private bool hasTheSameLine(LineSegment s)
    {
        foreach (string name in _dic.Keys)
        {
            List<LineSegment> segs = _dic[name];
            for (int i = segs.Count, j = 0; j < i; ++j)
            {
                LineSegment seg = segs[j];
                if (s.startPos == seg.startPos && s.endPos == seg.endPos)
                {
                    return true;
                }
                else if (s.startPos == seg.endPos && s.endPos == seg.startPos)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
/// <summary>
/// Plain pair of end points; hasTheSameLine ignores direction when comparing them.
/// </summary>
class LineSegment
{
    public Vector3 startPos;
    public Vector3 endPos;
    public LineSegment(Vector3 s, Vector3 e)
    {
        startPos = s;
        endPos = e;
    }
    
}
