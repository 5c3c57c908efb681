/*
 * Holds one description row: its ID plus name and description text.
 */
using System;

public class ForgeDescVO
{
    public int nID;
    public string strDesc;
    public String strName;

    public ForgeDescVO()
    {
    }
}
