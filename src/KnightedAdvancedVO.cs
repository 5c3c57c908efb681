/*
 * Holds one title entry with its config and its holder, a player with an alliance or a kingdom
 * server.
 */
using UnityEngine;
using data;

public class KnightedAdvancedVO
{
    public int nServer;
    public int nUserID;
    public int nAllianceID;

    public KnightedVO pKnightedVO;
    public UserSimpleInfo pUserSimpleInfo;
    public UnionSimpleInfo pUnionSimpleInfo;
}
