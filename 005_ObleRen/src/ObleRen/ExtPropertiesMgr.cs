/*
 * Wraps an optional extended-properties container so callers can set and read named values
 * attached to a parent object. When the container is null, Set does nothing and Get returns null.
 */
using System.Windows.Forms;

namespace ObleRen
{
	public class ExtPropertiesMgr 
	{
        Control extObj;

        Radeo.Utilities.IExtendedProperties container;

        public ExtPropertiesMgr(Radeo.Utilities.IExtendedProperties container, Control extObj)
		{
            this.extObj = extObj;
            this.container = container;

		}

        public void Set(object parent, string propName, object val)
        {
            if (container == null)
                return;
            container.SetExtendedProperty(parent, propName, val);
        }

        public object Get(object parent, string propName)
        {
            if (container == null)
                return null;
            return container.GetExtendedProperty(parent, propName);
        }
    }
}
