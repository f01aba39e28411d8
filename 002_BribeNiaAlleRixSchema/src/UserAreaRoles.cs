/*
 * Gives typed access to role records held in XML-backed storage, and to lists of such records.
 * UserAreaRoles keeps each field value under its own name. Every property setter calls
 * ChangedField, which marks the node Update and records the field name in a hashtable stored under
 * the ___ChangedFields key. GetChanges later copies just those recorded fields into a fresh node.
 * UserAreaRolesSequence and UserAreaSequence wrap an XmlSequence of node data, stamp items New,
 * Update or Deleted as they are added, replaced or removed, and gather each node's changes. The
 * nested Fields, Pred and QueryRequest types turn field names into sort and find keys, text
 * predicates and query field references.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;
using System.Xml.Serialization;

namespace BribeNia.AlleRix.Schema
{
	[CeliumGenerated]
	[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="UserAreaRoles")]
	public class UserAreaRolesSequence:BaseSequence,IProvidesSchema,ISupportsSaxda
	{
		/// <summary>
		/// Backing list of node data. Every member reads or replaces this one object, and
		/// ImportData may swap it for the caller's own XmlSequence.
		/// </summary>
		private XmlSequence sequence;
		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence, so callers must
		/// null-check the result. Any other array is added through the base AddArray.
		/// </summary>
		public static implicit operator UserAreaRolesSequence(System.Array arr)
		{
			if ((arr==null)||(arr.Length==0)) return null;
			UserAreaRolesSequence seq=new UserAreaRolesSequence();
			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence() {return sequence;}
		
		public override Type GetNodeType()
		{
			return typeof(UserAreaRoles);
		}
		public bool ChangesOnly = false;
		/// <summary>
		/// Binds the empty list to the schema found by the same namespace string the XmlType
		/// attribute uses, under element name UserAreaRoles. The parameterless constructor below
		/// leaves Schema unset.
		/// </summary>
		public UserAreaRolesSequence(IApplicationRepository app)
		{
			this.sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "UserAreaRoles";
		}
		
		public UserAreaRolesSequence()
		{
			this.sequence = new XmlSequence();
		}
		/// <summary>
		/// Builds the backing list from the given sequence, viewed as a plain collection.
		/// </summary>
		public UserAreaRolesSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence((ICollection)seq);
		}
		
		public UserAreaRolesSequence( IDataSource source ) : this(source,true) {}
		
		public UserAreaRolesSequence( IDataSource source, bool copy )
		{
			ImportData( source, copy );
		}
		/// <summary>
		/// Packs the flag and the field into a two-item object array, in that order, for the base
		/// Sort.
		/// </summary>
		public void Sort( bool ascDesc, UserAreaRoles.BaseField field ) 
		{
			base.Sort ( new object[] { ascDesc, field } );
		}	
	   	public int Count
	   	{
	   		get	   		
	   		{
	   			return this.sequence.Count;
	   		}
	   	}	
		IDataSource ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}
		public override IDataSourceSequence ExportData()
		{
			return this.sequence;
		}	
		
		public void ImportData(IDataSource data) 
		{
			ImportData( data, true );	
		}
			
		/// <summary>
		/// A lone node is first wrapped in a one-item sequence, so both node and sequence input
		/// work. With copy set, the data must by then be a sequence, or InvalidCastException is
		/// thrown, and its items are imported into a new XmlSequence. Without copy, the object
		/// itself becomes the backing list, so it must be an XmlSequence, and later edits show
		/// through both references.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) 
		{			
			if ( (data is IDataSourceNode) )
			{
				data = new XmlSequence( false, new object[]{data} );
			}
			
			if ( copy )
			{
				if ( !(data is IDataSourceSequence) ) throw new InvalidCastException();
				XmlSequence seq = new XmlSequence( false );
				seq.ImportData( data as IDataSourceSequence );
				this.sequence = seq;
			} else
			{
				this.sequence = (XmlSequence)data;
			}
		} 
		
		/// <summary>
		/// Delegates to the backing list, so replacing that list in ImportData also changes what
		/// Schema and SchemaElementName return.
		/// </summary>
		public override ZenriNex.Schema Schema
		{
			get
			{
				return sequence.Schema;
			}
			set
			{
				sequence.Schema = value;
			}
		}
		
		public override string SchemaElementName
		{
			get
			{
				return sequence.SchemaElementName;
			}
			set
			{
				sequence.SchemaElementName = value;
			}
		}		
		
	   	/// <summary>
	   	/// The index is one-based: this[1] reads sequence[0]. The getter wraps the stored data
	   	/// without copying, so setters on the returned node write into this list's entry. The
	   	/// setter marks the item Update before storing its exported data.
	   	/// </summary>
	   	public UserAreaRoles this[int index]
	   	{
	   		get
	   		{
		   		UserAreaRoles newnode = new UserAreaRoles( sequence[ index - 1 ] as IDataSource, false );
		   		return newnode;
	   		}
	   		set
	   		{
	   			value.ChangeStatus = ChangeStatus.Update;
	   			sequence[index-1] = value.ExportData();
	   		}
	   	}
		/// <summary>
		/// Marks the item New before appending its data, which is how GetChanges later picks it up.
		/// </summary>
		public void Add(UserAreaRoles item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add( item.ExportData() );
		}
		/// <summary>
		/// Returns null when nothing matches. A match is wrapped without copying, so edits to it
		/// reach the list.
		/// </summary>
		public UserAreaRoles Find(UserAreaRoles.BaseField field, object val)
		{
			IDataSourceNode found = sequence.Find(field,val) as IDataSourceNode;
			if (found==null) return null;
			return new UserAreaRoles(found,false);
		}
		/// <summary>
		/// Marks the item New, as Add does, then inserts its data at the given position.
		/// </summary>
		public void Insert(int position, UserAreaRoles item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position,item.ExportData());
		}
		/// <summary>
		/// Marks the item Deleted, then removes its exported data from the list.
		/// </summary>
		public void Remove(UserAreaRoles item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove( item.ExportData() );
		}
		public int IndexOf(UserAreaRoles item)
		{
			return sequence.IndexOf( item.ExportData() );
		}
		/// <summary>
		/// Copies every stored node into a UserAreaRoles and keeps only those whose status is not
		/// None, adding each one's GetChanges result. Because Add is used, each kept node is
		/// stamped New in the result, which is flagged ChangesOnly.
		/// </summary>
		public UserAreaRolesSequence GetChanges()
		{
			UserAreaRolesSequence result = new UserAreaRolesSequence();
			result.ChangesOnly = true;
			foreach( IDataSourceNode node in this.sequence )
			{
				UserAreaRoles currentItem = new UserAreaRoles(node);
				if ( currentItem.ChangeStatus != ChangeStatus.None )
				result.Add( currentItem.GetChanges() );
			}
			return result;
		}
	}
}
namespace BribeNia.AlleRix.Schema
{
	[CeliumGenerated]
	[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="UserAreaRoles")]
	public class UserAreaRoles:BaseNode,IProvidesSchema,ISupportsSaxda,Interfaces.IUserAreaRoles
	{
		/// <summary>
		/// Storage key under which ChangedField keeps a hashtable of the names of fields set on
		/// this node. GetChanges reads it.
		/// </summary>
		private const string ChangedFieldsID="___ChangedFields";
		//======================CHANGES ONLY OPTION=================================//
		public bool ChangesOnly = false;
		private IQueryEngineHost host = null;
		/// <summary>
		/// Names of schema fields that had data when ImportData ran. IsPresent reads only this
		/// table, so property setters do not add to it.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		public UserAreaRoles(IApplicationRepository app)
		{
			this.storage=new XmlInfoSet();
			this.host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "UserAreaRoles";
			this.App = app;
		}
		
		/// <summary>
		/// Builds an empty node bound to the given schema, taking the element name from the complex
		/// type. GetChanges uses this constructor to make its result.
		/// </summary>
		public UserAreaRoles(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			this.storage=new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		
		public UserAreaRoles() {}
		
		public UserAreaRoles(IDataSource source)
			:this(source,true){}
		
		/// <summary>
		/// Storage is created before ImportData, which may replace it. Schema and SchemaElementName
		/// are then taken from the source, so the source must implement IProvidesSchema or the cast
		/// throws InvalidCastException.
		/// </summary>
		public UserAreaRoles( IDataSource source, bool copy )
		{
			this.storage=new XmlInfoSet();
			ImportData( source, copy );
			this.Schema = ((IProvidesSchema) source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// The result is an empty node of the same element, flagged ChangesOnly. A node with status
		/// None returns it empty; otherwise each field named in the ___ChangedFields table is
		/// copied over. Example: after RoleID and Pos are set, the result holds only the RoleID and
		/// Pos storage entries. The change-status entry is not among them, since setting
		/// ChangeStatus does not call ChangedField.
		/// </summary>
		public UserAreaRoles GetChanges()
		{
			UserAreaRoles changes = new UserAreaRoles(this.Schema,this.Schema.FindElement(this.SchemaElementName));
			changes.ChangesOnly=true;
			if ( this.ChangeStatus == ChangeStatus.None )
				return changes;
			if ( this.storage.Contains(ChangedFieldsID) )
			{
				Hashtable fields = (Hashtable)(object)this.storage[ChangedFieldsID];
				foreach ( string field in fields.Keys)
				{
					changes.storage[field]=this.storage[field];
				}
				return changes;
			}
			else
				return changes;
		}
		/// <summary>
		/// Kept in storage under ___ChangeStatus, so it travels with the node data. A node that
		/// never had it set reads as None.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if ( !this.storage.Contains("___ChangeStatus") )
					return ChangeStatus.None;
				return ((ChangeStatus)(object)this.storage["___ChangeStatus"]);
			}
			set
			{
				this.storage["___ChangeStatus"]=value;
			}
		}	
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		public bool IsPresent(UserAreaRoles.BaseField field)
		{
			return this.IsPresent((string)field);
		}
		public bool IsPresent(string fieldName)
		{
			return this.initializedFields.Contains(fieldName);
		}
		/// <summary>
		/// Both helpers look the schema up again on each call, then return the element type or one
		/// field definition by name.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("UserAreaRoles");
		}
		
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("UserAreaRoles").FindField(fieldName);
		}

		/// <summary>
		/// Anything that is not a node is rejected with InvalidCastException. Copying imports into
		/// a new XmlInfoSet that carries this node's current schema settings, passing the
		/// changed-fields key along. Not copying adopts the source object itself, so it must be an
		/// XmlInfoSet. Afterwards every field of the source's schema element that has child data is
		/// recorded for IsPresent.
		/// </summary>
		public override void ImportData( IDataSource data, bool copyData )
		{
			if (!(data is IDataSourceNode)) throw new InvalidCastException();
			if (copyData)
			{
				XmlInfoSet copy = new XmlInfoSet();
				copy.Schema = this.Schema;
				copy.SchemaElementName = this.SchemaElementName;
				copy.ImportData( data as IDataSourceNode, ChangedFieldsID );
				this.storage = copy;
			}
			else
			{
				this.storage = (XmlInfoSet)data;
			}
			foreach(ZenriNex.Schema.ElementField elemfa in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if ( data.GetChildData(elemfa.Name) != null )
				{
					this.initializedFields[elemfa.Name]=true;
				}
			}
		}
		/// <summary>
		/// Delegates to storage, so after ImportData without copy this reads and writes the source
		/// object's schema.
		/// </summary>
		public override ZenriNex.Schema Schema
		{
			get
			{
				return storage.Schema;
			}
			set
			{
				storage.Schema = value;
			}
		}		
		
		public override string SchemaElementName
		{
			get
			{
				return storage.SchemaElementName;
			}
			set
			{
				storage.SchemaElementName = value;
			}
		}			
		
		/// <summary>
		/// Called by every property setter. It marks the node Update, creates the changed-fields
		/// table on first use (when the entry is null or DBNull), and records the name. Setting the
		/// same field twice leaves a single entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Update;
			if ((storage[ChangedFieldsID]==DBNull.Value)||(storage[ChangedFieldsID]==null)) storage[ChangedFieldsID]=new Hashtable();
			Hashtable fields = (Hashtable)(object)storage[ChangedFieldsID];
			fields[fieldName]=true;
		}
		
		public UserAreaRolesTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			return new UserAreaRolesTypeServices(app.Host);
		}
		/// <summary>
		/// Stored as the enum member's name and read back with Enum.Parse. A missing or DBNull
		/// entry reads as _Permissions.Admin.
		/// </summary>
		public _Permissions RoleID
		{
			get
			{
				object val = storage["RoleID"];
				if ( (val == null) || (val == System.DBNull.Value) ) return _Permissions.Admin;
				return ((_Permissions)System.Enum.Parse(typeof(_Permissions),val.ToString()));
			}
			set
			{
				storage["RoleID"] = value.ToString();
				ChangedField("RoleID");
			}
		}
		/// <summary>
		/// A missing or DBNull entry reads as 0. Otherwise the stored object is unboxed directly,
		/// so it must be a boxed double.
		/// </summary>
		public double Pos
		{
			get
			{
				object val = storage["Pos"];
				if ( (val == null) || (val == System.DBNull.Value) ) return 0;
				return (double)val;
			}
			set
			{
				storage["Pos"] = value;
				ChangedField("Pos");
			}
		}
		/// <summary>
		/// A missing or DBNull entry reads as Radeo.Utilities.Utility.NullDate, and the same holds
		/// for _CreatedDate below.
		/// </summary>
		public DateTime _ModifiedDate
		{
			get
			{
				object val = storage["_ModifiedDate"];
				if ( (val == null) || (val == System.DBNull.Value) ) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)val;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		/// <summary>
		/// A missing or DBNull entry reads as an empty string, as it does for _CreatedBy and ID
		/// below.
		/// </summary>
		public string _ModifiedBy
		{
			get
			{
				object val = storage["_ModifiedBy"];
				if ( (val == null) || (val == System.DBNull.Value) ) return "";
				return (string)val;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		public DateTime _CreatedDate
		{
			get
			{
				object val = storage["_CreatedDate"];
				if ( (val == null) || (val == System.DBNull.Value) ) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)val;
			}
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"];
				if ( (val == null) || (val == System.DBNull.Value) ) return "";
				return (string)val;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		public string ID
		{
			get
			{
				object val = storage["ID"];
				if ( (val == null) || (val == System.DBNull.Value) ) return "";
				return (string)val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
         // ISupportsSaxda interface

		void ISupportsSaxda.ImportData(IDataSource a)
		{
			base.ImportData(a); 
		}		
    
		[CeliumGenerated]
		public class QueryRequest:QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Copies the current Fields array, or starts empty when it is null, then appends one
			/// reference with its aggregate type and replaces the array. Arrays handed out earlier
			/// are left unchanged.
			/// </summary>
			public void AddField(UserAreaRoles.BaseField field, AggregateType aggType)
			{
				List<FieldReference> list = new List<FieldReference>();
				if (this.Fields!=null) list = new List<FieldReference>(this.Fields);
				FieldReference newField = new FieldReference((string)field);
				newField.AggregateType = aggType;
				list.Add( newField );
				this.Fields=list.ToArray();
			}
		}

		/// <summary>
		/// Wraps a field name. IsPresent and AddField get the name back through the implicit string
		/// conversion. The subclasses below only give each field its own type.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			private string field;
			public BaseField( string field )
			{
				this.field = field;
			}
			public static implicit operator string( BaseField bf )
			{
				return bf.field;
			}
		}
		
		[CeliumGenerated]
		public class RoleIDField:BaseField
		{
			public RoleIDField( string a ):base(a)
			{
			}
		}

		[CeliumGenerated]
		public class PosField:BaseField
		{
			public PosField( string a ):base(a)
			{
			}
		}

		[CeliumGenerated]
		public class _ModifiedDateField:BaseField
		{
			public _ModifiedDateField( string a ):base(a)
			{
			}
		}

		[CeliumGenerated]
		public class _ModifiedByField:BaseField
		{
			public _ModifiedByField( string a ):base(a)
			{
			}
		}

		[CeliumGenerated]
		public class _CreatedDateField:BaseField
		{
			public _CreatedDateField( string a ):base(a)
			{
			}
		}

		[CeliumGenerated]
		public class _CreatedByField:BaseField
		{
			public _CreatedByField( string a ):base(a)
			{
			}
		}

		[CeliumGenerated]
		public class IDField:BaseField
		{
			public IDField( string a ):base(a)
			{
			}
		}
	
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		/// <summary>
		/// Each builder makes predicate text from the name, " =", then the value. String and date
		/// values are wrapped in double quotes; Pos is not. Example: Pos(2.5) gives Pos =2.5, and
		/// ID("a1") gives ID ="a1".
		/// </summary>
		[CeliumGenerated]
		public class Pred
		{
			public static Predicate RoleID( string val )
			{
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "RoleID =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate Pos( double val )
			{
				string quote = "";
				Predicate p = new Predicate();
				p.Text = "Pos =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate _ModifiedDate( DateTime val )
			{
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate _ModifiedBy( string val )
			{
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate _CreatedDate( DateTime val )
			{
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate _CreatedBy( string val )
			{
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate ID( string val )
			{
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "ID =" + quote + val.ToString() + quote;
				return p;
			}
		}	
		
		/// <summary>
		/// One shared instance per property, each holding the same storage key its property uses.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			public static RoleIDField RoleID = new RoleIDField("RoleID");
			public static PosField Pos = new PosField("Pos");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static IDField ID = new IDField("ID");
		}
	}
}

namespace BribeNia.AlleRix.Schema
{
	/// <summary>
	/// Holds the query host passed in. Instance builds a new object from app.Host on each call.
	/// </summary>
	[CeliumGenerated]
	public class UserAreaTypeServices
	{
		public static UserAreaTypeServices Instance(AppObjects app)
		{
			return new UserAreaTypeServices( app.Host );
		}		
		private IQueryEngineHost host = null;
		public UserAreaTypeServices( IQueryEngineHost host )
		{
			this.host = host;
		}	}
}
namespace BribeNia.AlleRix.Schema
{
	/// <summary>
	/// Same list wrapper as UserAreaRolesSequence, but for UserArea nodes under element name
	/// UserArea. Conversion of a null or empty array still gives null.
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="UserArea")]
	public class UserAreaSequence:BaseSequence,IProvidesSchema,ISupportsSaxda
	{
		private XmlSequence sequence;
		public static implicit operator UserAreaSequence(System.Array arr)
		{
			if ((arr==null)||(arr.Length==0)) return null;
			UserAreaSequence seq=new UserAreaSequence();
			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence() {return sequence;}
		
		public override Type GetNodeType()
		{
			return typeof(UserArea);
		}
		public bool ChangesOnly = false;
		public UserAreaSequence(IApplicationRepository app)
		{
			this.sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "UserArea";
		}
		
		public UserAreaSequence()
		{
			this.sequence = new XmlSequence();
		}
		public UserAreaSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence((ICollection)seq);
		}
		
		public UserAreaSequence( IDataSource source ) : this(source,true) {}
		
		public UserAreaSequence( IDataSource source, bool copy )
		{
			ImportData( source, copy );
		}
		public void Sort( bool ascDesc, UserArea.BaseField field ) 
		{
			base.Sort ( new object[] { ascDesc, field } );
		}	
	   	public int Count
	   	{
	   		get	   		
	   		{
	   			return this.sequence.Count;
	   		}
	   	}	
		IDataSource ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}
		public override IDataSourceSequence ExportData()
		{
			return this.sequence;
		}	
		
		public void ImportData(IDataSource data) 
		{
			ImportData( data, true );	
		}
			
		/// <summary>
		/// A single node becomes a one-item sequence. With copy set, the items are imported into a
		/// new XmlSequence; without it, the object is adopted as the backing list.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) 
		{			
			if ( (data is IDataSourceNode) )
			{
				data = new XmlSequence( false, new object[]{data} );
			}
			
			if ( copy )
			{
				if ( !(data is IDataSourceSequence) ) throw new InvalidCastException();
				XmlSequence seq = new XmlSequence( false );
				seq.ImportData( data as IDataSourceSequence );
				this.sequence = seq;
			} else
			{
				this.sequence = (XmlSequence)data;
			}
		} 
		
		public override ZenriNex.Schema Schema
		{
			get
			{
				return sequence.Schema;
			}
			set
			{
				sequence.Schema = value;
			}
		}
		
		public override string SchemaElementName
		{
			get
			{
				return sequence.SchemaElementName;
			}
			set
			{
				sequence.SchemaElementName = value;
			}
		}		
		
	   	/// <summary>
	   	/// One-based like the other sequence: this[1] reads entry 0, and the returned UserArea
	   	/// shares that entry's data.
	   	/// </summary>
	   	public UserArea this[int index]
	   	{
	   		get
	   		{
		   		UserArea newnode = new UserArea( sequence[ index - 1 ] as IDataSource, false );
		   		return newnode;
	   		}
	   		set
	   		{
	   			value.ChangeStatus = ChangeStatus.Update;
	   			sequence[index-1] = value.ExportData();
	   		}
	   	}
		public void Add(UserArea item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add( item.ExportData() );
		}
		public UserArea Find(UserArea.BaseField field, object val)
		{
			IDataSourceNode found = sequence.Find(field,val) as IDataSourceNode;
			if (found==null) return null;
			return new UserArea(found,false);
		}
		public void Insert(int position, UserArea item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position,item.ExportData());
		}
		public void Remove(UserArea item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove( item.ExportData() );
		}
		public int IndexOf(UserArea item)
		{
			return sequence.IndexOf( item.ExportData() );
		}
		/// <summary>
		/// Collects GetChanges from each UserArea whose status is not None into a ChangesOnly
		/// sequence, each one added as New.
		/// </summary>
		public UserAreaSequence GetChanges()
		{
			UserAreaSequence result = new UserAreaSequence();
			result.ChangesOnly = true;
			foreach( IDataSourceNode node in this.sequence )
			{
				UserArea currentItem = new UserArea(node);
				if ( currentItem.ChangeStatus != ChangeStatus.None )
				result.Add( currentItem.GetChanges() );
			}
			return result;
		}
	}
}
