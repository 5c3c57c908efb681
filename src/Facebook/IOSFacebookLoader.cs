/*
 * Supplies the iOS Facebook implementation by fetching or adding an IOSFacebook component.
 */
using UnityEngine;

namespace Facebook
{
	public class IOSFacebookLoader : FB.CompiledFacebookLoader
	{
		protected override IFacebook fb
		{
			get
			{
				return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew);
			}
		}
	}
}
