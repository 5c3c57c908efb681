/*
 * Shows one forge item in an info panel, a vertical list of its function rows and a count label.
 * Items can be cores, parts, jewels, materials or equipment, each either plain or wrapped in an
 * Advanced type. refreshView checks the runtime type of data and unwraps any Advanced wrapper to
 * its inner VO. The matching Set method then zips parallel int lists into one array per row and
 * gives them to the SimpleVList. GetNumber supplies the count, and OnAddBtnClick passes data to
 * the shared ForgeCoreEquipSession singleton before redrawing.
 */
using System.Collections.Generic ;
using UnityEngine ;
using UnityEngine.UI ;
using UnityEngine.EventSystems ;

public class ForgeCoreEquipRender2 : ARender
{
    private ShowItemInfoPanel m_pShowItemInfoPanel ;
    private SimpleVList m_pSimpleVList ;
    private Text m_pNumText ;

    public ForgeCoreEquipRender2()
    {
    }
    
    private void Awake()
    {
        // Each child path must exist under this object; transform.Find returns null otherwise, and
        // the GetComponent call then throws.
        m_pShowItemInfoPanel = transform.Find( "ShowItemInfoPanel" ).GetComponent<ShowItemInfoPanel>( ) ;
        m_pSimpleVList = transform.Find( "ShowPanel" ).GetComponent<SimpleVList>( ) ;
        m_pNumText = transform.Find( "Panel_Num/Text" ).GetComponent<Text>( ) ;
    }

    protected override void refreshView()
    {
        // The info panel gets the unwrapped data as it is, while the list below gets only the
        // inner VO's function rows.
        m_pShowItemInfoPanel.pData = data ;
        // The list is shown first so that only the material branches have to hide it; a type
        // matching no branch leaves the list visible with whatever dataProvider it already had.
        m_pSimpleVList.gameObject.SetActive( true ) ;
        if( data is ForgeCoreVO )
        {
            SetForgeCoreVO( data as ForgeCoreVO ) ;
        }
        else if( data is ForgePartVO )
        {
            SetForgePartVO( data as ForgePartVO ) ;
        }
        else if( data is ForgeJewelVO )
        {
            SetForgeJewelVO( data as ForgeJewelVO ) ;
        }
        else if( data is ForgeMaterialVO )
        {
            m_pSimpleVList.gameObject.SetActive( false ) ;
        }
        else if( data is EquipmentVO )
        {
            SetEquipmentVO( data as EquipmentVO ) ;
        }
        else if( data is ForgeCoreAdvancedVO )
        {
            // Advanced wrappers reuse the plain setters through their inner VO, so both kinds of a
            // type produce the same rows.
            SetForgeCoreVO( ( data as ForgeCoreAdvancedVO ).pForgeCoreVO ) ;
        }
        else if( data is ForgePartAdvancedVO )
        {
            SetForgePartVO( ( data as ForgePartAdvancedVO ).pForgePartVO ) ;
        }
        else if( data is ForgeJewelAdvancedVO )
        {
            SetForgeJewelVO( ( data as ForgeJewelAdvancedVO ).pForgeJewelVO ) ;
        }
        else if( data is ForgeMaterialAdvancedVO )
        {
            m_pSimpleVList.gameObject.SetActive( false ) ;
        }
        else if( data is EquipmentAdvancedVO )
        {
            SetEquipmentVO( ( data as EquipmentAdvancedVO ).pEquipmentVO ) ;
        }

        // Set on every refresh, so plain VOs show 0 even when the label held a count before.
        m_pNumText.text = GetNumber( ).ToString( ) ;
    }

    private void SetForgeCoreVO( ForgeCoreVO pForgeCoreVO )
    {
        int[ ] arrParam1 = null ;
        int[ ] arrParam2 = null ;
        int[ ] arrParam3 = null ;
        int[ ] arrParam4 = null ;
        arrParam1 = pForgeCoreVO.pFuncList.ToArray( ) ;
        arrParam2 = pForgeCoreVO.pFuncParamList.ToArray( ) ;
        arrParam3 = pForgeCoreVO.pLowerLimit.ToArray( ) ;
        arrParam4 = pForgeCoreVO.pUpperLimit.ToArray( ) ;
        // Cores and parts produce four-value rows (function, parameter, lower limit, upper limit),
        // while jewels and equipment use the three-value overload.
        SetParam( arrParam1 , arrParam2 , arrParam3 , arrParam4 ) ;
        
    }
    
    private void SetForgePartVO( ForgePartVO pForgePartVO )
    {
        int[ ] arrParam1 = null ;
        int[ ] arrParam2 = null ;
        int[ ] arrParam3 = null ;
        int[ ] arrParam4 = null ;
        arrParam1 = pForgePartVO.pFuncList.ToArray( ) ;
        arrParam2 = pForgePartVO.pFuncParamList.ToArray( ) ;
        arrParam3 = pForgePartVO.pLowerLimit.ToArray( ) ;
        arrParam4 = pForgePartVO.pUpperLimit.ToArray( ) ;
        SetParam( arrParam1 , arrParam2 , arrParam3 , arrParam4 ) ;
        
    }

    private void SetForgeJewelVO( ForgeJewelVO pForgeJewelVO )
    {
        int[ ] arrParam1 = null ;
        int[ ] arrParam2 = null ;
        int[ ] arrParam3 = null ;
        arrParam1 = pForgeJewelVO.pFuncList.ToArray( ) ;
        arrParam2 = pForgeJewelVO.pFuncParamList.ToArray( ) ;
        arrParam3 = pForgeJewelVO.pParamList.ToArray( ) ;
        SetParam( arrParam1 , arrParam2 , arrParam3 ) ;
        
    }
    
    private void SetEquipmentVO( EquipmentVO pEquipmentVO )
    {
        int[ ] arrParam1 = null ;
        int[ ] arrParam2 = null ;
        int[ ] arrParam3 = null ;
        arrParam1 = pEquipmentVO.func.ToArray( ) ;
        arrParam2 = pEquipmentVO.funcParam.ToArray( ) ;
        arrParam3 = pEquipmentVO.funcLower.ToArray( ) ;
        SetParam( arrParam1 , arrParam2 , arrParam3 ) ;
        
    }

    private void SetParam( int[ ] arrParam1 , int[ ] arrParam2 , int[ ] arrParam3 )
    {
        List<object> dataProvider = new List<object>( ) ;
        if( arrParam1 != null )
        {
            int nLength = arrParam1.Length ;
            for( int i = 0 ; i < nLength ; ++i )
            {
                // Row i takes element i of each array, so the other arrays must be at least as
                // long as arrParam1; for example, func [3,7], param [10,20] and lower [1,2] give
                // the rows {3,10,1} and {7,20,2}.
                dataProvider.Add( new int[ ] { arrParam1[ i ] , arrParam2[ i ] , arrParam3[ i ] } ) ;
            }
            // A null first array leaves the list's dataProvider unchanged instead of clearing it.
            m_pSimpleVList.dataProvider = dataProvider ;
        }
    }

    private void SetParam( int[ ] arrParam1 , int[ ] arrParam2 , int[ ] arrParam3 , int[ ] arrParam4 )
    {
        List<object> dataProvider = new List<object>( ) ;
        if( arrParam1 != null )
        {
            int nLength = arrParam1.Length ;
            for( int i = 0 ; i < nLength ; ++i )
            {
                dataProvider.Add( new int[ ] { arrParam1[ i ] , arrParam2[ i ] , arrParam3[ i ] , arrParam4[ i ] } ) ;
            }
            m_pSimpleVList.dataProvider = dataProvider ;
        }
    }

    private int GetNumber()
    {
        // Only the four Advanced types carry a quantity; plain VOs and EquipmentAdvancedVO fall
        // through and return 0.
        int nNum = 0 ;
        if( data is ForgeCoreAdvancedVO )
        {
            nNum = ( data as ForgeCoreAdvancedVO ).pCorePartsInfo.cp_num ;
        }
        else if( data is ForgePartAdvancedVO )
        {
            nNum = ( data as ForgePartAdvancedVO ).pSparePartsInfo.sp_num ;
        }
        else if( data is ForgeJewelAdvancedVO )
        {
            nNum = ( data as ForgeJewelAdvancedVO ).pGemOrMaterialInfo.gm_num ;
        }
        else if( data is ForgeMaterialAdvancedVO )
        {
            nNum = ( data as ForgeMaterialAdvancedVO ).pGemOrMaterialInfo.gm_num ;
        }

        return nNum ;
    }

    public void OnAddBtnClick()
    {
        ForgeCoreEquipSession.GetInstance.Add( data ) ;
        // Redraws after the session has updated its stock counts, so the count label is read again
        // once Add has run.
        refreshView( ) ;
    }
}
