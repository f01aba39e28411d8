/*
 * A serializable ImageReference subtype whose Initialize passes itself to the given reference's
 * Copy.
 */
using System;
using System.Windows.Forms;

namespace calrora
{
	[Serializable]
	public class SmallImageReference : ImageReference
	{
		public void Initialize(ImageReference iref){
			iref.Copy(this);
		}
	}
}
