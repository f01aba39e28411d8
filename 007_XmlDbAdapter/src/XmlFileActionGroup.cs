/*
 * Defines serializable settings types for the XML file database. XmlFileActionGroup builds, for
 * one complex type, the insert, update and delete actions and their input types in an actions
 * schema, all tied to the owning database. XmlFileDbUserSettings holds auto-save choices, and
 * FieldUpgradePathDef a titled list of field values to set by type and field name.
 */
using System;
using ZenriNex;

namespace XmlDbAdapter
{
	[Serializable]
	public class XmlFileActionGroup
	{
		/// <summary>
		/// Derived from the schema item name
		/// </summary>
		string itemTypeName;

		internal XmlFileDb Owner;
		internal Schema.ComplexType CType;

		public XmlFileDb.DatabaseAction InsertAction;
		public XmlFileDb.DatabaseAction UpdateAction;
		public XmlFileDb.DatabaseAction DeleteAction;

		/// <summary>
		/// Gives "?" while no type name has been set.
		/// </summary>
		public string Name
		{
			get
			{
				if (itemTypeName == null)
				{
					return "?";
				}
				return itemTypeName;
			}
		}

		/// <summary>
		/// The type name gets its first letter upper-cased for the action names: a type "order"
		/// gives InsertOrder, UpdateOrder and DeleteOrder; an empty name throws.
		/// </summary>
		public XmlFileActionGroup(XmlFileDb db, Schema actionsSchema, Schema.ComplexType ctype)
		{
			itemTypeName = ctype.Name;
			CType = ctype;
			Owner = db;
			if (char.IsLower(itemTypeName[0]))
			{
				itemTypeName = itemTypeName.Substring(0, 1).ToUpper() + itemTypeName.Substring(1);
			}

			InsertAction = new XmlFileDb.DatabaseAction();
			InsertAction.Owner = Owner;
			// Insert and update inputs carry a Path string and a field named for the action, typed
			// as "master:" plus the type's name.
			InsertAction.CType = actionsSchema.CreateSimpleComplexType("Insert" + itemTypeName, new object[] { "Path", typeof(string), "Insert", "master:" + ctype.Name });
			InsertAction.CType.Name = InsertAction.CType.Name;
			InsertAction.ActionType = CrudActionTypes.Insert;

			UpdateAction = new XmlFileDb.DatabaseAction();
			UpdateAction.Owner = Owner;
			UpdateAction.CType = actionsSchema.CreateSimpleComplexType("Update" + itemTypeName, new object[] { "Path", typeof(string), "Update", "master:" + ctype.Name });
			UpdateAction.CType.Name = UpdateAction.CType.Name;
			UpdateAction.ActionType = CrudActionTypes.Update;

			DeleteAction = new XmlFileDb.DatabaseAction();
			DeleteAction.Owner = Owner;
			// Delete inputs carry a Path plus AllowMany and RequestConfirm flags, with no record
			// field.
			DeleteAction.CType = actionsSchema.CreateSimpleComplexType("Delete" + itemTypeName, new object[] { "Path", typeof(string), "AllowMany", typeof(bool), "RequestConfirm", typeof(bool) });
			DeleteAction.CType.Name = DeleteAction.CType.Name;
			DeleteAction.ActionType = CrudActionTypes.Delete;

		}
	}

	[Serializable]
	public class XmlFileDbUserSettings
	{
		public bool AutoSaveOverride = false;
		public bool AutoSaveMinutesOverride = false;
		public bool AutoSave = true;
		/// <summary>
		/// Auto-save is on by default, every 5 minutes.
		/// </summary>
		public double AutoSaveMinutes = 5;
	}

	[Serializable]
	public class FieldUpgradePathDef
	{
		public string Title;
		/// <summary>
		/// Starts as an empty array, so a definition with no upgrades can be iterated without a
		/// null check.
		/// </summary>
		public FieldUpgradeDef[] FieldUpgrades = new FieldUpgradeDef[] { };
		[Serializable]
		public class FieldUpgradeDef
		{
			public string TypeName;
			public string FieldName;
			public string NewValue;
		}
	}
}
