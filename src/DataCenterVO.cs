/*
 * Plain data record: a building ID with its march speed and army count bonuses.
 */
using System.Xml.Serialization;
using UnityEngine;
using DG.Tweening;
using data;

public class DataCenterVO
{
    //建筑物ID
    public int buildID; 
    //行军速度加成
    public int marchSpeedAdd; 
    //部队数量增量
    public int addArmyNum; 
}
