/*
 * Shared selection state for the gem and equipment screens, kept in a lazily created singleton.
 * Each property stores a value, and most setters then dispatch an event so listening views can
 * react. equipmentAdvancedVO and chooseGemToInlayGem only dispatch when set to a non-null value.
 * chooseHeroRenderPos, inlaySuccessNewVO and refreshHeroPropertyViewUserID dispatch on every set,
 * even an unchanged one. The chosen gem and the hero position travel as the event payload.
 * Listeners of TOUCH_EQUIPMENT, INLAY_SUCCESS and UPDATE_HERO_PROPERTY_VIEW must read the property
 * back.
 */
using UnityEngine;
using data;



	class GemEquipmentSession : TEventDispatcher
	{
		public const string TOUCH_EQUIPMENT = "TOUCH_EQUIPMENT";
		public const string CHOOSE_GEM_TO_INLAY_TOUCH_GEM = "CHOOSE_GEM_TO_INLAY_TOUCH_GEM";
		public const string CHOOSE_HERO_TOUCH_RENDER = "CHOOSE_HERO_TOUCH_RENDER";
		public const string INLAY_SUCCESS = "INLAY_SUCCESS";
        public const string UPDATE_HERO_PROPERTY_VIEW = "UPDATE_HERO_PROPERTY_VIEW";

        private static GemEquipmentSession _instance;
        private int _gemID;
		private int _equipmentTabID;
		private int _gemPosID;
		private Vector3 _selectedPosition;
		private EquipmentAdvancedVO _equipmentAdvancedVO;
		private ForgeJewelAdvancedVO _chooseGemToInlayGem;
		private int _chooseHeroRenderPos;
		private EquipmentAdvancedVO _inlaySuccessNewVO;
        private int _refreshHeroPropertyViewUserID;
        
        /// <summary>
        /// Created on first access. There is no reset, so values persist across screens until
        /// overwritten.
        /// </summary>
        public static GemEquipmentSession instance
		{
			get {
				if(_instance == null)
				{
					_instance = new GemEquipmentSession();
				}               
				return _instance;
			}
		}
		
        public GemEquipmentSession()
		{
		}

        public int gemID 
		{
			get 
			{
				return _gemID;
			}
			set
			{
                _gemID = value;
			}
		}
		
		public int equipmentTabID 
		{
			get 
			{
				return _equipmentTabID;
			}
			set
			{
                _equipmentTabID = value;
			}
		}
		
		public int gemPosID 
		{
			get 
			{
				return _gemPosID;
			}
			set
			{
                _gemPosID = value;
			}
        }
		
		public Vector3 selectedPosition 
		{
			get 
			{
				return _selectedPosition;
			}
			set
			{
                _selectedPosition = value;
			}
		}
		
		public EquipmentAdvancedVO equipmentAdvancedVO 
		{
			get 
			{
				return _equipmentAdvancedVO;
			}
			set
			{
				_equipmentAdvancedVO = value;
				// Assigning null clears the selection silently, without firing TOUCH_EQUIPMENT.
				if (_equipmentAdvancedVO != null)
				{
					base.dispatchEvent(GemEquipmentSession.TOUCH_EQUIPMENT);
				}
			}
        }

        /*选择镶嵌宝石*/
        public ForgeJewelAdvancedVO chooseGemToInlayGem 
		{
			get 
			{
				return _chooseGemToInlayGem;
			}
			set
			{
                _chooseGemToInlayGem = value;
                // Assigning null also clears silently. The inlay-success handler reads this value
                // to decrement the gem count.
                if (_chooseGemToInlayGem != null)
                {
					base.dispatchEvent(CHOOSE_GEM_TO_INLAY_TOUCH_GEM, _chooseGemToInlayGem);
                }
			}
		}
		public int chooseHeroRenderPos 
		{
			get 
			{
				return _chooseHeroRenderPos;
			}
			set
			{
				this._chooseHeroRenderPos = value;
				// Fires even when the position is unchanged, so re-clicking the same hero notifies
				// again.
				base.dispatchEvent(CHOOSE_HERO_TOUCH_RENDER, this._chooseHeroRenderPos);
			}
		}
		public EquipmentAdvancedVO inlaySuccessNewVO 
		{
			get 
			{
				return _inlaySuccessNewVO;
			}
			set
			{
				this._inlaySuccessNewVO = value;
				// Fires without a payload, so listeners read inlaySuccessNewVO themselves.
				base.dispatchEvent(INLAY_SUCCESS);
			}
		}
        public int refreshHeroPropertyViewUserID
        {
            get
            {
                return _refreshHeroPropertyViewUserID;
            }
            set
            {
                this._refreshHeroPropertyViewUserID = value;
                // Fires on every set. Listeners read the user id from the property.
                base.dispatchEvent(UPDATE_HERO_PROPERTY_VIEW);
            }
        }
    }
