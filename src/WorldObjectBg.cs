/*
 * Background tile for the world map that repeats a 2x2 pattern from bgSprites across a 16-wide
 * grid, falling back to the first sprite when too few are set.
 */
using System;
using UnityEngine;

public class WorldObjectBg : BattleObjectBg
{
    private int num = 2;
    public override void refreshView()
    {
        _invalidate = false;

        int j = this.data.tileIndex / 16;
        int i = this.data.tileIndex - j * 16;
        int jj = j % num;
        int ii = i % num;
        // For example tileIndex 35 gives j 2 and i 3, so jj 0, ii 1 and index 1.
        var index = jj * num + ii;
        if (index >= bgSprites.Count)
        {
            index = 0;
        }
        var sp = bgSprites[index];
        _sprite.sprite = sp;
        _sprite.transform.localScale = new Vector3(1.01f, 1.01f, 1f);
        _sprite.sortingOrder = -1 * this.data.tileIndex;
    }
}
