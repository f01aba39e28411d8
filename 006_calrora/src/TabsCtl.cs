/*
 * Holds a list of Tab objects that repaints its owning TabsCtl on every add or replace. A
 * converter lets designer serialization write a Tab as a call to its (int, string, string)
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace calrora
{
	public class TabCollection : System.Collections.ArrayList
	{
		private TabsCtl Owner = null;

		public TabCollection(TabsCtl o)
		{
			Owner = o;
		}

		public TabCollection()
		{}

		/// <summary>
		/// A non-Tab item throws on the cast before it is stored. Owner must be set, which the
		/// parameterless constructor leaves null.
		/// </summary>
		public override int Add(object item)
		{
			Tab t = (Tab)item;
			int return_value = base.Add(item);
			Owner.Invalidate();
			return return_value;
		}


		public new Tab this[int index]
		{
			get
			{
				Tab ret = (Tab) base[index];
				return ret;
			}

			set
			{
				Tab t = value;
				base[index] = t;
				Owner.Invalidate();
			}

		}
	}

	class TabTypeConverter : TypeConverter 
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) 
				return true;

			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
		{
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is Tab) 
			{
				Tab tab = (Tab)value;

				// Falls back to the base conversion when Tab has no such constructor.
				System.Reflection.ConstructorInfo ctor = typeof(Tab).GetConstructor(new Type[] {typeof(int), typeof(string), typeof(string)});
				if (ctor != null) 
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[] {tab.ID, tab.Caption, tab.ImageIndex});
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
