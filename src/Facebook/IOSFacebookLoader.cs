/*
 * Supplies the iOS Facebook implementation to the compiled loader, fetched through
 * FBComponentFactory.
 */
using FB;
using UnityEngine;

namespace Facebook
{
	public class IOSFacebookLoader : CompiledFacebookLoader {

		protected override IFacebook fb {
			get {
				return FBComponentFactory.GetComponent<IOSFacebook> ();
			}
		}
	}
}
