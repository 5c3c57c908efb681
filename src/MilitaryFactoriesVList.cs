/*
 * Adds nothing to SimpleVList; MilitaryFactoriesView finds its list by this type.
 */
using UnityEngine;

public class MilitaryFactoriesVList : SimpleVList
{

}
