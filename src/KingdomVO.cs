/*
 * Kingdom config record, with id defaulting to 1, empty names and an icon path built from id.
 */
using UnityEngine;

public class KingdomVO
{
		public int id = 1;
		public string name = string.Empty;
		public string name2 = string.Empty;
        //方舟
        public string miracleName = string.Empty;
		
		public KingdomVO ()
		{
				
		}
		
		public string icon {
			get { return "icon/miracle/" + id; }
		}
}
