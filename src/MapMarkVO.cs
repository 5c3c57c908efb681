/*
 * Holds one map mark's id, type, position and title, converts to and from BookmarkInfo, and
 * derives its display strings.
 */
using UnityEngine;
using data;

/// <summary>
/// 是BookmarkInfo类的一个包装
/// </summary>
public class MapMarkVO {
	public int id;
	public int type;
	public Position pos;
	public string title = string.Empty;
	public MapMarkVO() {}

	public MapMarkVO(BookmarkInfo info) {
		id = info.intst_id;
		pos = info.position;
		title = info.title;
		type = info.type;
	}

	public string iconStr {
		get {
			// Type 2 gives icon/mapmark/2, the sprite path used by rows and hints.
			return "icon/mapmark/" + type;
		}
	}

	public string posStr {
		get {
			return "<K:" + pos.k + " X:" + pos.x + " Y:" + pos.y + ">";
		}
	}

	public BookmarkInfo GetBookmarkInfo() {
		BookmarkInfo temp = new BookmarkInfo();
		temp.intst_id = id;
		temp.position = pos;
		temp.title = title;
		temp.type = type;
		return temp;
	}
}
