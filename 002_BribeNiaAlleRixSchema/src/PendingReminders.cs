/*
 * Wraps an XmlSequence of PendingReminders records so callers can index, add, insert, remove, find
 * and sort typed items while the storage stays a generic data-source sequence. Each mutating call
 * stamps a ChangeStatus on the item before its exported data enters or leaves the sequence.
 * GetChanges later walks the sequence to collect the items whose status is not None. Schema and
 * element name are read from and written to the inner sequence, so the sequence has to exist
 * before either is set.
 */
using System;
using Radeo.Utilities;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;
using ObleRen;
namespace BribeNia.AlleRix.Schema
{
	using Schema = ZenriNex.Schema;
	[CeliumGenerated]
	public class PendingRemindersTypeServices {
		/// <summary>
		/// Builds a new services object around the application's host on every call; nothing is
		/// cached.
		/// </summary>
		public static PendingRemindersTypeServices Instance( AppObjects app ) { return new PendingRemindersTypeServices( app.Host ); }
		private IQueryEngineHost host = null;
		public PendingRemindersTypeServices( IQueryEngineHost host ) { this.host = host; }
	}
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="PendingReminders")]
	public class PendingRemindersSequence
		: BaseSequence, IProvidesSchema, ISupportsSaxda	{
		/// <summary>
		/// Holds every item; Count, Schema, SchemaElementName and ExportData all pass through to
		/// it.
		/// </summary>
		private XmlSequence sequence;
		/// <summary>
		/// A null or zero-length array converts to null rather than to an empty sequence, so
		/// callers must null-check the result.
		/// </summary>
		public static implicit operator PendingRemindersSequence(System.Array arr) {
			if(arr == null || arr.Length == 0) return null; else {
				PendingRemindersSequence s = new PendingRemindersSequence();
				s.AddArray( arr );
				return s;
			}
		}
		public override XmlSequence GetSequence()  { return sequence; } 
		public override Type GetNodeType() { return typeof(PendingReminders); }
		public bool ChangesOnly = false;
		public PendingRemindersSequence(IApplicationRepository app) {
			// Created before Schema is assigned because the Schema setter writes into this
			// sequence.
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema( "d34362a5-33d0-40ba-8bc8-9cae20de76e1" );
			SchemaElementName = "PendingReminders";
		}
		public PendingRemindersSequence()	{
			sequence = new XmlSequence();
		}
		public PendingRemindersSequence( IDataSourceSequence seq )	{
			sequence = new XmlSequence((ICollection)seq);
		}
		public PendingRemindersSequence(IDataSource source)	: this(source,true) { }
		public PendingRemindersSequence(IDataSource source, bool copy)	{
			ImportData( source,copy );
		}
		public void Sort(bool ascDesc, PendingReminders.BaseField field ) { Sort( ascDesc, (string)field ); }
		public int Count { get { return sequence.Count; } }
		IDataSource ISupportsSaxda.ExportData() { return this.sequence as IDataSource; }
		public override IDataSourceSequence ExportData() { return this.sequence;}
		public void ImportData( IDataSource data ) { this.ImportData( data, true ); }
		public void ImportData( IDataSource data, bool copy )	{
			// A single node is wrapped in a one-element sequence so the rest of the method only
			// deals with sequences.
			if( data is IDataSourceNode )
				data = new XmlSequence( false, (ICollection)new object[] { data } );
			// When copy is false the source object itself becomes the storage, so later edits
			// through this wrapper reach the caller's object.
			if( copy )
			{
				if( !( data is IDataSourceSequence ) ) throw new InvalidCastException();
				XmlSequence aSequence = new XmlSequence(false);
				aSequence.ImportData( data as IDataSourceSequence );
				sequence = aSequence;
			}else
				sequence = (XmlSequence)(object)data;
		}
		public override Schema Schema {
			get { return this.sequence.Schema; }
			set { sequence.Schema=value; }
		}
		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}
		public PendingReminders this[ int index ]  {
			get {
				// First Item is '1'
				PendingReminders item = new PendingReminders( sequence[ index-1 ] as IDataSource, false ); 
				return item;
			}
			set {
				// First Item is '1'
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[ index-1 ] = value.ExportData();
			}
		}
		public void Add( PendingReminders item )	{
			item.ChangeStatus = ChangeStatus.New; 
			sequence.Add( item.ExportData() );
		}
		public PendingReminders Find( PendingReminders.BaseField field, object val )	{
			IDataSourceNode n = sequence.Find( (string)field, val ) as IDataSourceNode;
			if( n == null ) return null;
			return new PendingReminders( n, false );
		}
		public void Insert( int position, PendingReminders item ) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert( position, item.ExportData() );
		}
		public void Remove( PendingReminders item )	{
			item.ChangeStatus = ChangeStatus.Erased;
			sequence.Remove( item.ExportData() );
		}
		public int IndexOf( PendingReminders item ) { return sequence.IndexOf( item.ExportData() ); }
		public PendingRemindersSequence GetChanges()										{
			// The result is a new, separate sequence flagged ChangesOnly and holding only the
			// items whose status is something other than None.
			var ret = new PendingRemindersSequence();
			ret.ChangesOnly = true;
			foreach( IDataSourceNode n in sequence  )
			{
				PendingReminders item = new PendingReminders( n ) ;
				if( item.ChangeStatus != ChangeStatus.None )
					ret.Add( item.GetChanges() );
			}
			return ret;
		}
	}
}
