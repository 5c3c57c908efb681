/*
 * On enable, shapes two single-triangle meshes, mask1 and mask2, to cover this kingdom's whole
 * area in screen space. The kingdom's grid cell comes from its ISOObject tileIndex split into
 * column and row by numW, the four corners are computed in iso space and converted with ISOUtil,
 * and triangles p0-p1-p2 and p0-p3-p2 together fill the quad.
 */
using UnityEngine;

public class KingdomBlackMask : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
    void OnEnable()
    {
        Transform t0 = transform.Find("mask1");
        Transform t1 = transform.Find("mask2");
        // Nothing is drawn unless both mask children exist.
        if (t0 != null && t1 != null)
        {
            // 根据tile的坐标，得到下标
            TileManager tileManger = GetComponent<TileManager>();
            float tileW = tileManger.numW * tileManger.tileSize;
            float tileH = tileManger.numH * tileManger.tileSize;
            int indx = GetComponent<ISOObject>().tileIndex;
            // Row and column of the kingdom, e.g. numW 2 and tileIndex 3 give siteY 1 and siteX 1,
            // so pos is (tileW, 0, tileH).
            int siteY = indx / tileManger.numW;
            int siteX = indx - siteY * tileManger.numW;
            Vector3 pos = new Vector3(siteX * tileW, 0, siteY * tileH);
            Vector3 p0 = ISOUtil.isoToScreen(pos);
            Vector3 p1 = ISOUtil.isoToScreen(pos + new Vector3(tileW, 0, 0));
            Vector3 p2 = ISOUtil.isoToScreen(pos + new Vector3(tileW, 0, tileH));
            Vector3 p3 = ISOUtil.isoToScreen(pos + new Vector3(0, 0, tileH));

            Draw(p0, p1, p2, t0.gameObject);
            Draw(p0, p3, p2, t1.gameObject);

        }

    }

    void Draw(Vector3 p0, Vector3 p1, Vector3 p2, GameObject target)
    {
        MeshFilter m = target.GetComponent<MeshFilter>();
        // Reading MeshFilter.mesh gives this object its own mesh instance, so editing it leaves
        // other users of the asset unchanged.
        Mesh gem = m.mesh;
        Vector3[] vertices = new Vector3[3];
        vertices[0] = p0;
        vertices[1] = p1;
        vertices[2] = p2;
        int[] triangles = new int[3];
        triangles[0] = 0;
        triangles[1] = 1;
        triangles[2] = 2;
        // Vertices are assigned before triangles so indices 0 to 2 already refer to existing
        // vertices.
        gem.vertices = vertices;
        gem.triangles = triangles;
    }
        
}
