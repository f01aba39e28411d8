/*
 * Attribute carrying a DbfMethodTypes value, which is Action unless a constructor sets it.
 */
using System;

namespace ZenriNex
{
	public class DbfMethodAttribute : Attribute
	{
		public DbfMethodTypes Type = DbfMethodTypes.Action;

		public DbfMethodAttribute()
		{
		}

		public DbfMethodAttribute(DbfMethodTypes type)
		{
			this.Type = type;
		}
	}
}
