/*
 * Builds a nested tree of XmlInfoSet and XmlSequence data describing an application's model, and
 * renders it through a C# code template to produce source text. GenerateAllStructures is the entry
 * point. It loads the application with a deep query, then combines three branches: a schema branch
 * (complex types, their fields, type services and enumerations), a query branch (one SqlDatabase
 * adapter listing every complex type name) and a string-table branch (folder classes and their
 * strings). The schema branch first fills the instance dictionaries through
 * CodeGen.CreateFieldPathLookup and several CodeGen.Preprocessor passes. The recursive type walk
 * and the name-resolving helpers then read those dictionaries and the name caches. All of this
 * state lives on the instance, except typeDefaultCache, which is static and shared by every
 * SDKGen.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace DbfCode
{
   public class SDKGen
   {

      /// <summary>
      /// Used for database queries (App.Queries.SqlDatabase), for App.Host and by the CodeGen
      /// helpers, so it must be assigned before GenerateAllStructures runs; every generation path
      /// dereferences it.
      /// </summary>
      public BribeNia.DbFramework.AppObjects App;

      /// <summary>
      /// Walks the field tree depth first, pre-order, and adds a name for each field that has
      /// subfields; fields without subfields are neither named nor descended into. A name is the
      /// prefix plus the field name, or the OverrideTypeName when one is set, and that name becomes
      /// the prefix for the children. Example: "Order" with a nested "Lines" gives "Order" then
      /// "OrderLines"; if Order overrides its name to "Sale", the child becomes "SaleLines". The
      /// top call passes "" so root fields get no prefix, which matches GenerateComplexType
      /// dropping "Database".
      /// </summary>
      void CollectCTypeNames( BribeNia.DbFramework.Schema.FieldDefinitionSequence fields, ZenriNex.XmlSequence ctypes, string prefix )
      {
         foreach( BribeNia.DbFramework.Schema.FieldDefinition subField in fields )
         {
            if( subField.SubType != null && subField.SubType.Count > 0 )
            {
               string s = prefix + subField.Name;
               if( subField.Advanced != null && !string.IsNullOrEmpty( subField.Advanced.OverrideTypeName) )
               {
                  s = subField.Advanced.OverrideTypeName;
               }
               ctypes.Add( s );
               CollectCTypeNames( subField.SubType, ctypes, s );
            }
         }
      }

      /// <summary>
      /// Builds the "Query" branch. It holds a single nested SqlDatabase object with insert,
      /// update, delete and query all flagged true, plus one Types entry per complex type name that
      /// CollectCTypeNames finds under app.Model.Field. It reads no instance state.
      /// </summary>
      public ZenriNex.XmlInfoSet GenerateQueryStructures( BribeNia.DbFramework.Schema.Application app, BribeNia.DbFramework.Schema.PathBuilder.ApplicationPath appPath )
      {
         ZenriNex.XmlInfoSet top = new ZenriNex.XmlInfoSet();

         // MakeID is applied to the company short name and to the application name, and the two
         // results are joined with a dot. GenerateSchemaStructures uses the same expression, and
         // GenerateAllStructures copies this value onto the string-table branch.
         top[ "NamespacePrefix" ] = ObleRen.BizScript.QueryExpressions.Functions.MakeID( null, app.ShortCompanyName ) + "." + ObleRen.BizScript.QueryExpressions.Functions.MakeID( null, app.Name );
         top[ "Date" ] = DateTime.Now.ToString();

         ZenriNex.XmlSequence nested = new ZenriNex.XmlSequence();
         ZenriNex.XmlInfoSet queryDbSet = new ZenriNex.XmlInfoSet();
         queryDbSet[ "QueryObject" ] = "SqlDatabase";
         queryDbSet[ "HasInsert" ] = true;
         queryDbSet[ "HasUpdate" ] = true;
         queryDbSet[ "HasDelete" ] = true;
         queryDbSet[ "HasQuery" ] = true;
         queryDbSet[ "ObjectPath" ] = "SqlAdapter";

         // The Types entries follow the depth-first pre-order of CollectCTypeNames, with each
         // parent listed before its nested types.
         ZenriNex.XmlSequence ctypes = new ZenriNex.XmlSequence();
         CollectCTypeNames( app.Model.Field, ctypes, "" );

         ZenriNex.XmlSequence typeList = new ZenriNex.XmlSequence();
         foreach( string ctypeName in ctypes )
         {
            ZenriNex.XmlInfoSet typeInfo = new ZenriNex.XmlInfoSet();
            typeInfo[ "SchemaName" ] = "DatabaseSchema";
            typeInfo[ "CTypeReturn" ] = ctypeName;
            typeList.Add( typeInfo );
         }
         queryDbSet[ "Types" ] = typeList;

         nested.Add( queryDbSet );

         top[ "NestedObjects" ] = nested;
         return top;
      }

      Dictionary<string, BribeNia.DbFramework.Schema.FieldDefinition> typeLookup = new Dictionary<string, BribeNia.DbFramework.Schema.FieldDefinition>();
      Dictionary<string, string> ctypeNameByFieldPath = new Dictionary<string, string>();
      Hashtable dropdownNameCache = new Hashtable();
      Dictionary<string, BribeNia.DbFramework.Schema.DropdownList> dropDownsCache = new Dictionary<string, BribeNia.DbFramework.Schema.DropdownList>();
      Dictionary<string, BribeNia.DbFramework.Schema.FieldDefinition> fieldByCTypeName = new Dictionary<string, BribeNia.DbFramework.Schema.FieldDefinition>();
      static readonly Hashtable typeDefaultCache = new Hashtable();
      ZenriNex.XmlInfoSet ctypeNameCache = new ZenriNex.XmlInfoSet(); // <feildPath, ctype> in some cases a field path will have multiple ctype names due to derivation

      public ZenriNex.XmlInfoSet GenerateSchemaStructures( BribeNia.DbFramework.Schema.Application app, BribeNia.DbFramework.Schema.PathBuilder.ApplicationPath appPath, BribeNia.DbFramework.Schema.Model dm, BribeNia.DbFramework.Schema.ApplicationServer server )
      {
         // ctypeNameByFieldPath is filled by CreateFieldPathLookup below and read later by
         // GenerateTypeServices for report input types. Clearing it first keeps names from an
         // earlier model out of the result.
         ctypeNameByFieldPath.Clear();
         ZenriNex.XmlInfoSet top = new ZenriNex.XmlInfoSet();

         top[ "NamespacePrefix" ] = ObleRen.BizScript.QueryExpressions.Functions.MakeID( null, app.ShortCompanyName ) + "." + ObleRen.BizScript.QueryExpressions.Functions.MakeID( null, app.Name );
         top[ "Date" ] = DateTime.Now.ToString();

         ZenriNex.XmlSequence schemas = new ZenriNex.XmlSequence();
         top[ "Schemas" ] = schemas;
         ZenriNex.XmlInfoSet schema = new ZenriNex.XmlInfoSet();
         ZenriNex.XmlInfoSet rootInfo = new ZenriNex.XmlInfoSet();
         ZenriNex.XmlSequence enumList = new ZenriNex.XmlSequence();
         // Uri and NS both take the model URI. ID and RootTypeName are fixed to "Database", the
         // same literal GenerateComplexType treats as the root type name.
         rootInfo.Add( "Uri", dm.URI );
         rootInfo.Add( "NS", dm.URI );
         rootInfo.Add( "Version", dm.Version );
         rootInfo.Add( "NamespacePrefix", "x" );
         rootInfo.Add( "ID", "Database" );
         rootInfo.Add( "RootTypeName", "Database" );
         rootInfo.Add( "Date", DateTime.Now.ToString() );
         rootInfo.Add( "WasInferred", false );
         rootInfo.Add( "Description", "" );
         rootInfo.Add( "HasDescription", false );
         rootInfo.Add( "Enumerators", enumList );
         ZenriNex.XmlSequence types = new ZenriNex.XmlSequence();
         ZenriNex.XmlSequence list = new ZenriNex.XmlSequence();

         BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath rootPath = appPath.Model( BribeNia.DbFramework.Schema.Model.Fields.ID, dm.ID ).Field();
         typeLookup.Clear();

         // dictionary to listen for a preference for the name of a complex type that was made overrideable by the user
         Dictionary<string, string> genTypeNamesByPath = new Dictionary<string, string>();

         ZenriNex.Schema fieldLookup = new ZenriNex.Schema();
         // Fills typeLookup, dropDownsCache, fieldByCTypeName, ctypeNameByFieldPath and
         // genTypeNamesByPath from the model, and returns the field path schema that Preprocessor
         // consumes.
         fieldLookup = CodeGen.CreateFieldPathLookup(App, dm, appPath.Model( BribeNia.DbFramework.Schema.Model.Fields.ID, dm.ID ), typeLookup, dropDownsCache, fieldByCTypeName, ctypeNameByFieldPath, genTypeNamesByPath);

         CodeGen codeGen = new CodeGen();
         codeGen.App = App;

         // preprocess must be called multiple times until no changes are detected, so it is run 3 times
         if( app.Model.Field != null )
         {
            // we need this to find out about special computed fields that we need to reference later, this lets us create the AssignField methods
            CodeGen.SchemaCodeGen schemaCodeGenTemp = new CodeGen.SchemaCodeGen( null );
            schemaCodeGenTemp.App = App; 
            schemaCodeGenTemp.codeGen = codeGen;
            schemaCodeGenTemp.AddAssignments( app, appPath.Model( BribeNia.DbFramework.Schema.Model.Fields.ID, dm.ID ), dm ); 
            
            // full name lookup is the fieldLookup structure. calling it over and over allows for the structure to get filled in as extra fields are detected
            codeGen.Preprocessor( app, appPath.Model( BribeNia.DbFramework.Schema.Model.Fields.ID, dm.ID ), typeLookup, fieldByCTypeName, ctypeNameByFieldPath, genTypeNamesByPath, fieldLookup, server, 1 );
            // The lookup is rebuilt after pass 1 so that it reflects fields the first pass added.
            // Passes 2 and 3 then share this rebuilt lookup. The trailing argument is the pass
            // number.
            fieldLookup = CodeGen.CreateFieldPathLookup(App, dm, appPath.Model( BribeNia.DbFramework.Schema.Model.Fields.ID, dm.ID ), typeLookup, dropDownsCache, fieldByCTypeName, ctypeNameByFieldPath, genTypeNamesByPath);
            codeGen.Preprocessor( app, appPath.Model( BribeNia.DbFramework.Schema.Model.Fields.ID, dm.ID ), typeLookup, fieldByCTypeName, ctypeNameByFieldPath, genTypeNamesByPath, fieldLookup, server, 2 );
            codeGen.Preprocessor( app, appPath.Model( BribeNia.DbFramework.Schema.Model.Fields.ID, dm.ID ), typeLookup, fieldByCTypeName, ctypeNameByFieldPath, genTypeNamesByPath, fieldLookup, server, 3 );
         }

         // After preprocessing, every lookup is cleared and rebuilt once more from the model. This
         // gives GetComplexTypeName, GetDropDownName, GetDefaultForType, RetrieveFieldsForParents
         // and GenerateTypeServices the post-preprocessing state. The schema returned by this call
         // is not kept. dropdownNameCache and ctypeNameCache are not cleared here.
         typeLookup.Clear();
         dropDownsCache.Clear();
         ctypeNameByFieldPath.Clear();
         genTypeNamesByPath.Clear();
         fieldByCTypeName.Clear();
         CodeGen.CreateFieldPathLookup( App, dm,  appPath.Model( BribeNia.DbFramework.Schema.Model.Fields.ID, dm.ID ), typeLookup,  dropDownsCache,  fieldByCTypeName,  ctypeNameByFieldPath, genTypeNamesByPath );

         // First collect Enum types, since these have no dependencies
         if( dm.DropdownList != null )
         {
            // rootInfo already holds enumList under "Enumerators", so the enums appended here
            // appear in the output without being added again.
            GenerateStructureForDropDown( dm, dm.DropdownList, enumList );
         }

         // The root call passes no main field, so the root type gets no Description, Title or
         // services. Each nested complex type found in the recursion is appended to types.
         GenerateComplexType( dm, "Database", null, dm.Field, types, true );

         // ComplexTypes is attached only after the whole traversal, and this root schema is the
         // only entry in Schemas.
         rootInfo.Add( "ComplexTypes", types );
         schemas.Add( rootInfo );

         return top;
      }

      /// <summary>
      /// Only NestedRecord fields and fields with subfields count as non-primitive; File and
      /// dropdown fields count as primitive. Example: a ShortString field with no SubType returns
      /// true.
      /// </summary>
      bool IsPrimitive( BribeNia.DbFramework.Schema.FieldDefinition field )
      {
         if( field.DataType == BribeNia.DbFramework.Schema.DataTypes.NestedRecord || ( field.SubType != null && field.SubType.Count > 0 ) )
         {
            return false;
         }
         return true;
      }

      /// <summary>
      /// Returns the default as C# source text, checking three cases in order. Complex and File
      /// fields yield the literal "null". Dropdown fields yield an enum member reference
      /// "TypeName.Member", choosing the member whose Name equals DefaultValue. Any other field
      /// yields the CLR default string for its DataType, cached per DataType. Example: a dropdown
      /// resolved to "Status" with DefaultValue "Open" gives "Status.Open".
      /// </summary>
      string GetDefaultForType( BribeNia.DbFramework.Schema.Model md, BribeNia.DbFramework.Schema.FieldDefinition field )
      {
         if( !IsPrimitive( field ) || field.DataType == BribeNia.DbFramework.Schema.DataTypes.File )
            return "null";

         if( !string.IsNullOrEmpty( field.DropdownList ) )
         {
            string typeName = GetDropDownName( ZenriNex.Schema.GetForeignLinkFieldPath( field.DropdownList ) );

            // dropDownsCache is keyed by dropdown path and filled by CreateFieldPathLookup. The
            // Dictionary indexer throws KeyNotFoundException when the path is absent.
            BribeNia.DbFramework.Schema.DropdownList dd = this.dropDownsCache[ ZenriNex.Schema.GetForeignLinkFieldPath( field.DropdownList ) ];
            if( dd.Members == null || dd.Members.Count == 0 )
               throw new ApplicationException( "The dropdown '" + dd.Name + "' has no members. At least one member is required." );
            // When no member's Name equals DefaultValue, the member at index 1 of the list is used
            // instead.
            BribeNia.DbFramework.Schema.DropdownListMembers member = dd.Members.Find( BribeNia.DbFramework.Schema.DropdownListMembers.Fields.Name, field.DefaultValue );
            if( member == null )
               return typeName + "." + dd.Members[ 1 ].Name;
            else
               return typeName + "." + member.Name;
         }

         // The cache is static, keyed by DataType and shared across instances. Dropdown and
         // complex fields return before this point, so only plain primitive defaults are ever
         // stored.
         if( typeDefaultCache.Contains( field.DataType ) )
         {
            return typeDefaultCache[ field.DataType ].ToString();
         }
         Type t = GetCLRTypeForDataType( field );
         string val = AppSharp.XAML.Compiler.GetDefaultStringForType( t );
         typeDefaultCache[ field.DataType ] = val;
         return val;
      }

      /// <summary>
      /// Maps four CLR types to XML schema type names. Every other type, including DateTime and
      /// double, falls back to "string". Example: IntegerNumber maps to int, which gives "integer".
      /// </summary>
      internal static string GetXmlTypeFromClr( Type type )
      {
         if( type == typeof( string ) )
            return "string";
         if( type == typeof( decimal ) )
            return "decimal";
         if( type == typeof( int ) )
            return "integer";
         if( type == typeof( bool ) )
            return "boolean";

         return "string";
      }

      /// <summary>
      /// Counter shares double with FloatingNumber. MemoString, ShortString and any unlisted
      /// DataType, such as NestedRecord or File, all map to string.
      /// </summary>
      static Type GetCLRTypeForDataType( BribeNia.DbFramework.Schema.FieldDefinition field )
      {
         Type t;
         if( field.DataType == BribeNia.DbFramework.Schema.DataTypes.Boolean )
            t = typeof( bool );
         else if( field.DataType == BribeNia.DbFramework.Schema.DataTypes.DateTime )
            t = typeof( DateTime );
         else if( field.DataType == BribeNia.DbFramework.Schema.DataTypes.FloatingNumber || field.DataType == BribeNia.DbFramework.Schema.DataTypes.Counter )
            t = typeof( double );
         else if( field.DataType == BribeNia.DbFramework.Schema.DataTypes.DecimalNumber )
            t = typeof( decimal );
         else if( field.DataType == BribeNia.DbFramework.Schema.DataTypes.IntegerNumber )
            t = typeof( int );
         else if( field.DataType == BribeNia.DbFramework.Schema.DataTypes.MemoString || field.DataType == BribeNia.DbFramework.Schema.DataTypes.ShortString )
            t = typeof( string );
         else
            t = typeof( string );
         return t;
      }

      /// <summary>
      /// Emits one type entry into ctypes and recurses into every field that has subfields before
      /// describing that field. Nested types therefore land in ctypes before their parent, which is
      /// appended last. A nested type is named as the parent name plus the field name, with
      /// "Database" dropped, or by its override. Example: root field "Customer" yields "Customer",
      /// and its subfield "Address" yields "CustomerAddress".
      /// </summary>
      void GenerateComplexType( BribeNia.DbFramework.Schema.Model mod, string ctypeName, BribeNia.DbFramework.Schema.FieldDefinition mainField, BribeNia.DbFramework.Schema.FieldDefinitionSequence fields, ZenriNex.XmlSequence ctypes, bool expand )
      {
         ZenriNex.XmlInfoSet type = new ZenriNex.XmlInfoSet();
         type.Add( "ID", ctypeName );
         type.Add( "IsRoot", ( ctypeName == "Database") );
         type.Add( "NS", mod.URI );
         if( mainField != null )
         {
            type.Add( "Description", ForComment( mainField.Description ) );
            type.Add( "Title", mainField.Title );


            // The loop keeps overwriting, so it ends with the last field flagged IsTitle, or null
            // when no field is flagged.
            string firstTitle = null;
            foreach( BribeNia.DbFramework.Schema.FieldDefinition ff in fields )
            {
               if( ff.IsTitle )
                  firstTitle = ff.Name;
            }


            type.Add( "DisplayExpression", firstTitle );



            type.Add( "HasDescription", ( mainField.Description != null ) );
            type.Add( "Anonymous", false );
         }
         // Called for every type. For the root, mainField is null and an empty set comes back, and
         // only non-root types attach TypeServices and HasServices.
         ZenriNex.XmlInfoSet svc = GenerateTypeServices( App.Host, mainField, ctypeName );
         if( ctypeName != "Database" )
         {
            type.Add( "TypeServices", svc );
            type.Add( "HasServices", true );
         }

         ZenriNex.XmlSequence args = new ZenriNex.XmlSequence();

         type.Add( "OwnerSchemaRoot", "Database" );

         // The synthetic "ID" field is appended to the passed-in sequence itself, so it is the
         // last field the loop sees. Its name later sets IsPrimaryKey. Because it is hidden, the
         // root type leaves it out.
         BribeNia.DbFramework.Schema.FieldDefinition f = new BribeNia.DbFramework.Schema.FieldDefinition( App );
         f.Name = "ID";
         f.DataType = BribeNia.DbFramework.Schema.DataTypes.ShortString;
         f.DefaultValue = "=Guid.NewGuid()";
         f.ID = Guid.NewGuid().ToString();
         f.IsCalculated = true;
         f.IsHidden = true;
         f.IsMandatory = true;
         fields.Add( f );

         if( fields != null )
         {
            foreach( BribeNia.DbFramework.Schema.FieldDefinition field in fields )
            {
               if( field.SubType != null && field.SubType.Count > 0 )
               {
                  // This naming rule must match the "Type" value built further down and the rule
                  // in CollectCTypeNames and GetComplexTypeName. Otherwise field references would
                  // not match the generated class names.
                  string s = ctypeName;
                  if( s == "Database" )
                     s = "";
                  s = s + field.Name;
               
                  if( field.Advanced != null && !string.IsNullOrEmpty( field.Advanced.OverrideTypeName ) )
                     s = field.Advanced.OverrideTypeName;

                  GenerateComplexType( mod, s, field, field.SubType, ctypes, expand );
               }
               // Hidden fields are left out only on the root type. Nested types keep them,
               // including their synthetic ID.
               if( ctypeName != "Database" || !field.IsHidden )
               {
                  ZenriNex.XmlInfoSet tag = new ZenriNex.XmlInfoSet();
                  tag.Add( "ID", field.Name );
                  tag.Add( "Description", ForComment( field.Description ) );
                  tag.Add( "OwnerSchemaRoot", "Database" );
                  tag.Add( "HasDescription", !String.IsNullOrEmpty(field.Description) );
                  // MaxOccurs -1 and XmlMaxOccurs "unbounded" apply only to a NestedRecord whose
                  // ListType is not SingleItem. A field with subfields but another DataType still
                  // gets 1.
                  tag.Add( "MaxOccurs", ( field.DataType == BribeNia.DbFramework.Schema.DataTypes.NestedRecord && field.ListType != BribeNia.DbFramework.Schema.SequenceTypes.SingleItem ? -1 : 1 ) );
                  tag.Add( "IsSequence", ( field.DataType == BribeNia.DbFramework.Schema.DataTypes.NestedRecord && field.ListType != BribeNia.DbFramework.Schema.SequenceTypes.SingleItem ) );
                  tag[ "Group" ] = field.GroupTitle;

                  tag.Add( "IsOptional", !field.IsMandatory );
                  tag.Add( "IsCalc", field.IsCalculated );
                  // MinOccurs is 1 for mandatory fields and 0 otherwise, the inverse of IsOptional
                  // above.
                  tag.Add( "MinOccurs", ( field.IsMandatory ? 1 : 0 ) );
                  tag.Add( "Title", field.Title );
                  tag.Add( "IsPrimaryKey", ( field.Name == "ID" ) );
                  tag.Add( "XmlMaxOccurs", ( field.DataType == BribeNia.DbFramework.Schema.DataTypes.NestedRecord && field.ListType != BribeNia.DbFramework.Schema.SequenceTypes.SingleItem ? "unbounded" : "1" ) );
                  tag.Add( "ForeignLink", field.ForeignLink );
                  tag.Add( "HasDefaultValue", String.IsNullOrEmpty( field.DefaultValue ) );
                  tag.Add( "DefaultValue", field.DefaultValue );
                  tag.Add( "IsPrimitive", IsPrimitive( field ) );
                  bool isString = ( field.DataType == BribeNia.DbFramework.Schema.DataTypes.MemoString ) || ( field.DataType == BribeNia.DbFramework.Schema.DataTypes.ShortString ) || ( field.DataType == BribeNia.DbFramework.Schema.DataTypes.DateTime );
                  // For string, memo and date fields the value is C# literal text that produces a
                  // double-quote character. Other fields get the literal text of an empty string.
                  tag.Add( "QuotesIfNeeded", ( isString ? "\"\\\"\"" : "\"\"" ) );
                  tag.Add( "IsComplex", !IsPrimitive( field ) );
                  tag.Add( "DefaultValueForCode", GetDefaultForType( mod, field ) );
                  tag.Add( "IsEnum", !string.IsNullOrEmpty( field.DropdownList ) );
                  tag.Add( "IsSortKey", field.DefaultSortKey );
                  // Sets Type and CodeType along three branches. File fields get
                  // ZenriNex.FileData. Primitive fields store a System.Type object in Type, with
                  // the enum name as CodeType for dropdowns. Complex fields store a generated type
                  // name string. Because Type can hold a System.Type, SimpleType and XmlType are
                  // derived separately for primitives.
                  if( field.DataType == BribeNia.DbFramework.Schema.DataTypes.File )
                  {
                     tag.Add( "Type", "ZenriNex.FileData" );
                     tag.Add( "CodeType", "ZenriNex.FileData" );
                  }
                  else if( IsPrimitive( field ) )
                  {
                     tag.Add( "Type", GetCLRTypeForDataType( field ) );
                     if( !string.IsNullOrEmpty( field.DropdownList ) )
                     {
                        string typeName = GetDropDownName( ZenriNex.Schema.GetForeignLinkFieldPath( field.DropdownList ) );
                        tag.Add( "CodeType", typeName );
                     }
                     else
                        tag.Add( "CodeType", tag[ "Type" ] );
                  }
                  else
                  {
                     if( field.SubType != null && field.SubType.Count > 0 ) // defined type
                     {
                        string s = ctypeName;
                        if( s == "Database" )
                           s = "";
                        s = s + field.Name;
                        if( field.Advanced != null && !string.IsNullOrEmpty( field.Advanced.OverrideTypeName ) )
                           s = field.Advanced.OverrideTypeName;
                        
                        tag.Add( "Type", s );
                     }
                     else // use ref type
                     {
                        // This field references a complex type defined elsewhere. It takes the
                        // override name if one is set, otherwise the generated name found by
                        // resolving the ComplexType link path. An unresolved name raises an
                        // exception.
                        string ct = null;
                        if( field.Advanced != null && !string.IsNullOrEmpty( field.Advanced.OverrideTypeName ) )
                        {
                           ct = field.Advanced.OverrideTypeName;
                        }
                        else
                        {
                           ct = GetComplexTypeName( ZenriNex.Schema.GetForeignLinkFieldPath( field.ComplexType ) );
                        }
                        if( ct == null )
                        {
                           throw new ApplicationException( "The field " + field.Name + " in " + ctypeName + " references " + field.ComplexType + " which cannot be found" );
                        }
                        else
                        {
                           tag.Add( "Type", ct );
                        }
                     }
                     tag.Add( "CodeType", tag[ "Type" ] );
                  }
                  // For primitives this is a short type keyword; complex fields reuse the type
                  // name. Example: DecimalNumber maps to decimal, which ConvertToSimpleType does
                  // not list, so it yields type.Name "Decimal". DateTime yields "date".
                  string simpleType = IsPrimitive( field ) ? ConvertToSimpleType( GetCLRTypeForDataType( field ) ) : tag[ "Type" ].ToString();
                  string enumOrSimpleType = simpleType;
                  // For dropdown fields, SimpleTypeOrEnum carries the enum name held in CodeType
                  // in place of the primitive name.
                  if( !string.IsNullOrEmpty( field.DropdownList ) )
                  {
                     enumOrSimpleType = ( string )tag[ "CodeType" ];
                  }
                  tag.Add( "SimpleType", simpleType );
                  tag.Add( "SimpleTypeOrEnum", enumOrSimpleType );

                  // Unlike isString above, DateTime does not count as a string here, so DateTime
                  // fields get NotString true.
                  tag.Add( "NotString", !( field.DataType == BribeNia.DbFramework.Schema.DataTypes.MemoString || field.DataType == BribeNia.DbFramework.Schema.DataTypes.ShortString ) );

                  tag.Add( "XmlType", IsPrimitive( field ) ? GetXmlTypeFromClr( GetCLRTypeForDataType( field ) ) : tag[ "Type" ].ToString() );
                  args.Add( tag );
                  // IsNested is always false here, so IsNotNested is always true. The tag was
                  // already added to args, and these keys still appear on it because the same set
                  // object is shared.
                  bool isNested = false;
                  tag.Add( "IsNested", isNested );
                  tag.Add( "IsNotNested", !isNested );
               }
            }
         }

         type.Add( "Fields", args );

         // For a derived type, the fields inherited from its ancestors are collected.
         // NonDerivedFields keeps only this type's own fields, while Fields keeps all of them.
         // Derivation lists each parent's generated name with First and NotLast flags for
         // separators. Example: two parents give {First true, NotLast true} then {First false,
         // NotLast false}.
         if( mainField != null && mainField.DerivesFrom != null && mainField.DerivesFrom.Count > 0 )
         {
            Hashtable parentFields = new Hashtable();
            // Passing true skips mainField's own subfields, so only ancestor field names are
            // collected.
            RetrieveFieldsForParents( mainField, parentFields, true );

            // we want to trim any parent ctype's fields from the current one because they will be inherited

            // 'ours' only fields go in here first
            // then after this, the derivation stuff is added (ID)
            ZenriNex.XmlSequence ourOwnFields = new ZenriNex.XmlSequence();
            foreach( ZenriNex.XmlInfoSet infoSet in args )
            {
               // Matching is by field name only, so an own field that shares a name with any
               // ancestor field is treated as inherited.
               if( !parentFields.Contains( infoSet[ "ID" ].ToString() ) )
               {
                  ourOwnFields.Add( infoSet );
               }
            }
            type.Add( "NonDerivedFields", ourOwnFields );

            ZenriNex.XmlSequence parents = new ZenriNex.XmlSequence();
           

            int cnt = 0;
            foreach( BribeNia.DbFramework.Schema.FieldDefinitionDerivesFrom parentCType in mainField.DerivesFrom )
            {
               ZenriNex.XmlInfoSet pset = new ZenriNex.XmlInfoSet();
               pset[ "First" ] = ( cnt == 0 );
               cnt++;
               pset[ "NotLast" ] = ( cnt < mainField.DerivesFrom.Count );
               // Parent names come from GetComplexTypeName, so they follow the same naming rule as
               // the generated parent classes.
               pset[ "ID" ] = GetComplexTypeName( ZenriNex.Schema.GetForeignLinkFieldPath( parentCType.Inherits ) );
               parents.Add( pset );
            }
            type.Add( "Derivation", parents );
         }
         else
         {
            type.Add( "NonDerivedFields", args );
         }

         if( type.Name != "Database" )
         {
            ctypes.Add( type );
         }
      }

      /// <summary>
      /// Builds the Actions and Reports lists for one complex type. A null ctype returns an empty
      /// set with neither key present. An action's handler is resolved to a CodeModuleFunction
      /// through a database query, and a missing function throws. A report's Type is its input
      /// type's generated name from ctypeNameByFieldPath, or the owning type name when no input
      /// type is set.
      /// </summary>
      public ZenriNex.XmlInfoSet GenerateTypeServices( ZenriNex.IQueryEngineHost host, BribeNia.DbFramework.Schema.FieldDefinition ctype, string ctypeName )
      {
         ZenriNex.XmlInfoSet services = new ZenriNex.XmlInfoSet();

         if( ctype == null )
            return services;

         ZenriNex.XmlSequence actions = new ZenriNex.XmlSequence();
         ZenriNex.XmlSequence reports = new ZenriNex.XmlSequence();
         services.Add( "Reports", reports );
         services.Add( "Actions", actions );

         services.Add( "ID", ctypeName );
         if( ctype.TypeServicesActions != null )
         {
            foreach( BribeNia.DbFramework.Schema.FieldDefinitionTypeServicesActions tsAction in ctype.TypeServicesActions )
            {
               // Script actions and actions with an empty handler produce no entry.
               if( tsAction.ActionType == BribeNia.DbFramework.Schema.ActionHandlerType.Script || tsAction.Handler == "" )
                  continue;

               // skipMethod is never set true in this method, so every action that reaches it is
               // added.
               bool skipMethod = false;

               ZenriNex.XmlInfoSet t = new ZenriNex.XmlInfoSet();

               BribeNia.DbFramework.Schema.PathBuilder.CodeModuleFunctionPath cpath = ZenriNex.Schema.GetForeignLinkFieldPath<BribeNia.DbFramework.Schema.PathBuilder.CodeModuleFunctionPath>( tsAction.Handler );
               BribeNia.DbFramework.Schema.CodeModuleFunction method = App.Queries.SqlDatabase.SelectSingleCodeModuleFunction( cpath );
               if( method == null )
                  throw new ApplicationException( "The method '" + ZenriNex.Schema.GetForeignLinkFieldDisplay( tsAction.Handler ) + "' could not be found" );

               // make sure to get the method assembly/class info too
               method.DotNetConfiguration = App.Queries.SqlDatabase.SelectSingleCodeModuleFunctionDotNetConfiguration( cpath.DotNetConfiguration() );

               string methodLocation = CodeGen.BusinessRulesGen.HandlerToCodeAdapterRef( App, ZenriNex.Schema.GetForeignLinkFieldDisplay( tsAction.Plugin ), cpath.GetPath() );

               t[ "Name" ] = method.Name;
               t[ "Location" ] = methodLocation;
               if( method.DotNetConfiguration.HasPathParam )
               {
                  t[ "HasPathType" ] = true;
                  t[ "PathType" ] = method.GetInputTypeName( App );
               }
               else
               {
                  t[ "HasPathType" ] = false;
               }
               // NotHasPathType mirrors HasPathType as an explicit negation for the template.
               t[ "NotHasPathType" ] = !( bool )t[ "HasPathType" ];
               ZenriNex.XmlInfoSet postType = new ZenriNex.XmlInfoSet();
               // HasType holds the postType set when an input type name exists and null otherwise.
               // NotHasType is therefore true whenever HasNode is not true or no input type name
               // is found.
               if( method.HasNode == true )
               {
                  string inputTypeName = method.GetInputTypeName( App );
                  t[ "HasType" ] = ( inputTypeName != null ? postType : null );
                  if( inputTypeName != null )
                  {
                     postType[ "Type" ] = inputTypeName;
                     postType[ "ID" ] = inputTypeName;
                  }
               }
               t[ "NotHasType" ] = ( t[ "HasType" ] == null );

               if( !skipMethod )
               {
                  actions.Add( t );
               }
            }
         }

         if( ctype.TypeServicesReports != null )
         {
            foreach( BribeNia.DbFramework.Schema.ReportConfig config in ctype.TypeServicesReports )
            {
               ZenriNex.XmlInfoSet t = new ZenriNex.XmlInfoSet();
               string reportName = ( string )config.GetName( null );
               t.Add( "Name", "RunReport" + reportName );
               t.Add( "ID", ctypeName );
               t.Add( "AdapterName", ( config.ReportFile == null ? "" : config.ReportFile.FileName ) );
               t.Add( "Location", config.GetName( ctypeName ) );
               // Each report's description embeds its title into a fixed sentence written into the
               // generated code.
               string commentText = "Given a specific path, runs the '" + config.Title + "' report, providing a byte array of the output data. This data can then be sent somewhere using a SendTarget implementation or stored in a file.";
               t.Add( "Description", commentText );
               string typeOverrideName = null;
               if( !string.IsNullOrEmpty(config.InputType) )
               {

                  // The report input type must appear in ctypeNameByFieldPath from the final
                  // CreateFieldPathLookup call. Otherwise generation stops with an exception
                  // naming the report and the type.
                  if( ctypeNameByFieldPath.ContainsKey( ZenriNex.Schema.GetForeignLinkFieldPath( config.InputType ) ) )
                  {
                     typeOverrideName = ctypeNameByFieldPath[ ZenriNex.Schema.GetForeignLinkFieldPath( config.InputType ) ];
                  }
                  else
                     throw new ApplicationException( "The input type for the report '"  + reportName + "' in '" + ctype.Name + "' no longer exists");
                  t.Add( "Type", typeOverrideName );
               }
               else
               {
                  t.Add("Type", ctypeName);
               }

               
               reports.Add( t );
            }
         }

         return services;
      }

      /// <summary>
      /// Recurses up the DerivesFrom chain and records each ancestor's subfield names as keys in
      /// fields. The first call skips the starting field's own subfields. Example: C derives from
      /// B, which derives from A; starting at C, the names of B's and A's subfields are recorded.
      /// The typeLookup indexer throws if a parent path is unknown.
      /// </summary>
      private void RetrieveFieldsForParents( BribeNia.DbFramework.Schema.FieldDefinition field, Hashtable fields, bool first )
      {
         if( field == null )
            return;
         if( !first && field.SubType != null )
         {
            foreach( BribeNia.DbFramework.Schema.FieldDefinition subtypeElement in field.SubType )
            {
               fields[ subtypeElement.Name ] = true;
            }
         }
         if( field.DerivesFrom != null )
         {
            foreach( BribeNia.DbFramework.Schema.FieldDefinitionDerivesFrom parentCType in field.DerivesFrom )
            {
               RetrieveFieldsForParents(typeLookup[ ZenriNex.Schema.GetForeignLinkFieldPath( parentCType.Inherits ) ], fields, false );
            }
         }      
      }

      /// <summary>
      /// Walks the compiled path backwards while its last item is a DropdownList or
      /// SubDropDownList. Each list's name is prepended to the result, and the name built so far is
      /// written to dropdownNameCache under the path at that step. The walk stops at the first
      /// other item. Example: list "Colors" holding sub list "Dark" resolves to "ColorsDark".
      /// </summary>
      private string GetDropDownName( string dropdownPath )
      {
         if( this.dropdownNameCache.Contains( dropdownPath ) )
         {
            return this.dropdownNameCache[ dropdownPath ].ToString();
         }
         ZenriNex.CPathExpression pe = ZenriNex.CPathExpression.Compile( dropdownPath );
         bool wasDropdown = true;
         string fieldName = "";
         do
         {
            ZenriNex.CPathItem path = pe.GetLastPathItem();
            if( path.Name == "DropdownList" || path.Name == "SubDropDownList" )
            {
               wasDropdown = true;
               // dropDownsCache must hold every dropdown path on the way up; the Dictionary
               // indexer throws otherwise.
               BribeNia.DbFramework.Schema.DropdownList lst = this.dropDownsCache[ pe.ToString() ];
               fieldName = lst.Name + fieldName;
               this.dropdownNameCache[ pe.ToString() ] = fieldName;
               pe.RemoveLastPathItem();
            }
            else
               wasDropdown = false;
         } while( wasDropdown );

         return fieldName;
      }

      /// <summary>
      /// Removes the trailing Field and SubType items from the path, then adds them back one at a
      /// time from the outermost. Each step appends that field's name, and an OverrideTypeName
      /// replaces everything accumulated so far. Each intermediate name is cached under its partial
      /// path. Example: Field[Customer]/SubType[Address] gives "Customer" then "CustomerAddress",
      /// the same rule GenerateComplexType uses.
      /// </summary>
      private string GetComplexTypeName( string ctypePath )
      {
         if( this.ctypeNameCache.Contains( ctypePath ) )
         {
            return ( (object)this.ctypeNameCache[ ctypePath ] ).ToString();
         }

         ZenriNex.CPathExpression pe = ZenriNex.CPathExpression.Compile( ctypePath );
         bool wasDropdown = true;
         string fieldName = "";

         // we walk parents backwards toward their roots and pick up field name paths and push them on this list. In the end we will reverse everything in this list.
         // The order of how we name generated classes is built into the engine, so when anything uses it must recreate the same order, and this is how it does it.
         List<ZenriNex.CPathItem> pathsToAdd = new List<ZenriNex.CPathItem>();

         ZenriNex.CPathItem path = pe.GetLastPathItem();
         while( path.Name == "SubType" || path.Name == "Field" )
         {
            pathsToAdd.Add( path );
            pe.RemoveLastPathItem();
            path = pe.GetLastPathItem();
         }
         pathsToAdd.Reverse();
         // After the loop above, pe holds only the leading part of the path that precedes the
         // field items, and that part is reused as the base for each partial path.
         List<ZenriNex.CPathItem> originalPath = new List<ZenriNex.CPathItem>( pe.Path );

         foreach( ZenriNex.CPathItem pathToAdd in pathsToAdd ) 
         {
            originalPath.Add( pathToAdd ); // the loop is similar to a stack both pushing paths on and pulling off and combining already formed path strings with name string to  form more paths
            pe.Path = originalPath.ToArray(); 
            BribeNia.DbFramework.Schema.FieldDefinition f = this.typeLookup[ pe.ToString() ];
            // Null is returned only when the lookup holds a null entry; a path missing from
            // typeLookup throws KeyNotFoundException instead.
            if( f == null )
               return null;
            fieldName += f.Name;

            if( f.Advanced != null && !string.IsNullOrEmpty( f.Advanced.OverrideTypeName ) )
               fieldName = f.Advanced.OverrideTypeName;
            
            this.ctypeNameCache[ pe.ToString() ] = fieldName;
            
         }
         return fieldName;
      }

      /// <summary>
      /// Gives short type keywords for five CLR types and "date" for DateTime; any other type
      /// returns its CLR name, so decimal becomes "Decimal".
      /// </summary>
      private static string ConvertToSimpleType( Type type )
      {
         if( type == typeof( bool ) )
            return "bool";
         if( type == typeof( string ) )
            return "string";
         if( type == typeof( double ) )
            return "double";
         if( type == typeof( int ) )
            return "int";
         if( type == typeof( long ) )
            return "long";
         if( type == typeof( DateTime ) )
            return "date";
         return type.Name;
      }

      /// <summary>
      /// Emits one enum entry per dropdown list in the given sequence, with no recursion into
      /// nested lists. Members keep their list order, and SortValue is their 0-based position.
      /// Example: members A, B, C get SortValue 0, 1 and 2.
      /// </summary>
      private void GenerateStructureForDropDown( BribeNia.DbFramework.Schema.Model dm, BribeNia.DbFramework.Schema.DropdownListSequence dropdownList, ZenriNex.XmlSequence enumStrucs )
      {
         foreach( BribeNia.DbFramework.Schema.DropdownList droplist in dropdownList )
         {
            ZenriNex.XmlInfoSet enumStruc = new ZenriNex.XmlInfoSet();
            enumStrucs.Add( enumStruc );
            enumStruc.Add( "Description", ForComment( droplist.Description ) );
            // The list-level HasDescription is always true, while each member's flag depends on
            // whether its description is empty.
            enumStruc.Add( "HasDescription", true );
            enumStruc.Add( "ID", droplist.Name );
            enumStruc.Add( "NS", dm.URI );

            ZenriNex.XmlSequence items = new ZenriNex.XmlSequence();
            int count = 0;
            if( droplist.Members != null )
            {
               foreach( BribeNia.DbFramework.Schema.DropdownListMembers dropdownListMembers in droplist.Members )
               {
                  ZenriNex.XmlInfoSet structure = new ZenriNex.XmlInfoSet();
                  structure.Add( "ID", dropdownListMembers.Name );
                  structure.Add( "Title", dropdownListMembers.Title );
                  structure.Add( "Description", ForComment( dropdownListMembers.Description ) );
                  structure.Add( "HasDescription", !string.IsNullOrEmpty ( dropdownListMembers.Description ) );
                  structure.Add( "SortValue", count );
                  items.Add( structure );
                  count++;
               }
            }
            enumStruc.Add( "Items", items );
         }
      }

      /// <summary>
      /// Replaces CRLF pairs with " - " so that multi-line descriptions fit on one generated
      /// comment line. A lone line feed is left as it is.
      /// </summary>
      private string ForComment( string p )
      {
         return p.Replace( "\r\n", " - " );
      }

      /// <summary>
      /// Clears the name caches, loads the application at appPath with a deep query that transfers
      /// long and short lists without filters, and builds the schema, query and string-table
      /// branches. It then renders the embedded C# template against the combined tree and returns
      /// the resulting text in GeneratedCode.
      /// </summary>
      [ZenriNex.DbfMethod( ZenriNex.DbfMethodTypes.CodeGen )]
      public BribeNia.DbFramework.Schema.ReportsCodeGenStruc GenerateAllStructures( BribeNia.DbFramework.Schema.PathBuilder.ApplicationPath appPath, BribeNia.DbFramework.Schema.ApplicationSequence apps )
      {
         ctypeNameCache.Clear();
         fieldByCTypeName.Clear();

         BribeNia.DbFramework.Schema.ReportsCodeGenStruc codegen = new BribeNia.DbFramework.Schema.ReportsCodeGenStruc( App );

         BribeNia.DbFramework.Schema.Application.QueryRequest request = new BribeNia.DbFramework.Schema.Application.QueryRequest();
         request.DeepQuery (new ZenriNex.Schema.ComplexType[ 0 ] );
         request.DeepQueryConfig.TransferLongListsWithoutFilters = true;
         request.DeepQueryConfig.TransferShortListsWithoutFilters = true;

         BribeNia.DbFramework.Schema.Application a = App.Queries.SqlDatabase.SelectSingleApplication( appPath.GetPath(), request );
         // The loaded application's own model is used, and a null server is passed through to the
         // Preprocessor passes.
         ZenriNex.XmlInfoSet stansets = GenerateSchemaStructures( a, appPath, a.Model, null);
         ZenriNex.XmlInfoSet queryStructure = GenerateQueryStructures( a, appPath );
         ZenriNex.XmlInfoSet stringTableStructure = GenerateStringTableStructures( a, appPath );

         ZenriNex.XmlInfoSet gens = new ZenriNex.XmlInfoSet(); // holds a combined structure that contains a complete schema, query, and stringtable structure in one node set
         gens[ "Schema" ] = stansets;
         gens[ "Query" ] = queryStructure;
         // GenerateStringTableStructures sets no namespace prefix, so the query branch's prefix is
         // copied onto it for the template.
         stringTableStructure[ "NamespacePrefix" ] = queryStructure[ "NamespacePrefix" ];
         gens[ "StringTables" ] = stringTableStructure;

         // Generator for the DatabaseSchema class
         ObleRen.HtmlReportsEngine re = new ObleRen.HtmlReportsEngine();
         string resourceName = null;

         resourceName = "DbfSupportMod.codegen_csharp.txt";

         // The template is an embedded resource of the assembly that contains SDKGen.
         // GetManifestResourceStream returns null for an unknown name, and the StreamReader
         // constructor then throws.
         Stream stream = typeof( SDKGen ).Assembly.GetManifestResourceStream( resourceName );
         
         StreamReader reader = new StreamReader( stream );
         string text = reader.ReadToEnd();
         stream.Close();

         // this allows for xml elements that contain html to pass straight through
         ObleRen.HtmlReportsEngine htmlEngine = new ObleRen.HtmlReportsEngine();
         htmlEngine.AllowXmlValues = true;
         htmlEngine.AllowQuotes = false;
         // Renders the template text against the combined gens tree as its data source, using the
         // C# report type.
         string gennedCode = htmlEngine.ProcessText( text, ( ZenriNex.IDataSource )gens, ObleRen.ReportFileDef.ReportType.csharp, "" );
         reader.Close();
         
         codegen.GeneratedCode = gennedCode;
         
         return codegen;
      }

      /// <summary>
      /// Returns an empty set when the model or its string-table folders are missing. Otherwise it
      /// returns a separate set in which Fields lists the top-level folder references and Folders
      /// lists every folder class, flattened. num starts at 1 and each folder increments it before
      /// use, so the first class suffix is 2.
      /// </summary>
      private ZenriNex.XmlInfoSet GenerateStringTableStructures( BribeNia.DbFramework.Schema.Application app, BribeNia.DbFramework.Schema.PathBuilder.ApplicationPath appPath )
      {
         ZenriNex.XmlInfoSet top = new ZenriNex.XmlInfoSet();

         ZenriNex.XmlSequence tableClasses = new ZenriNex.XmlSequence();
         if( app.Model == null )
            return top;

         if( app.Model.StringTableFolder == null )
            return top;

         int num = 1;
         ZenriNex.XmlInfoSet strts = new ZenriNex.XmlInfoSet();
         // Example: folder "Errors" holding sub folder "Io". Errors takes num 2 and becomes
         // "Errors2", and Io takes 3 and becomes "Io3". Io3 is added to Folders first, because
         // CreateStringFolder adds its entry only after recursing.
         strts[ "Fields" ] = ProcessStringTableSubFolders( "", tableClasses, app.Model.StringTableFolder, ref num );
         strts[ "Folders" ] = tableClasses;
         return strts;
      }

      /// <summary>
      /// Returns one entry per folder, pairing the folder name with its generated class name. Each
      /// folder's class is added to list as a side effect, and the dotted folder path is passed
      /// down as the prefix.
      /// </summary>
      private ZenriNex.XmlSequence ProcessStringTableSubFolders( string prefix, ZenriNex.XmlSequence list, BribeNia.DbFramework.Schema.ModelStringTableFolderSequence folderList , ref int num)
      {
         ZenriNex.XmlSequence ret = new ZenriNex.XmlSequence();

         if( folderList == null)
            return ret;


         foreach( BribeNia.DbFramework.Schema.ModelStringTableFolder folder in folderList )
         {
            ZenriNex.XmlInfoSet fieldInfo = new ZenriNex.XmlInfoSet();
            fieldInfo[ "Field" ] = folder.Name;
            // At the top level the prefix is empty, so the path starts with the folder name alone;
            // below that, names are joined with dots.
            fieldInfo[ "ClassName" ] = CreateStringFolder( prefix == "" ? folder.Name : prefix + "." + folder.Name , list, folder, ref num );

            ret.Add( fieldInfo );
         }


         return ret;
      }

      private string CreateStringFolder( string prefix, ZenriNex.XmlSequence list, BribeNia.DbFramework.Schema.ModelStringTableFolder folder, ref int num )
      {
         // num is passed by ref through the whole folder tree, so class names stay unique even
         // when folder names repeat.
         num++;
         ZenriNex.XmlInfoSet info = new ZenriNex.XmlInfoSet();
         info[ "FolderName" ] = folder.Name;
         info[ "ClassName" ] = folder.Name + num.ToString();
         // Sub folders are processed before this folder's strings, and they consume num values
         // first.
         info[ "Fields" ] = ProcessStringTableSubFolders( prefix, list, folder.SubFolder, ref num );
         info[ "Strings" ] = ProcessStringTableSubStrings( prefix, folder.StringList );

         list.Add( info );

         return info[ "ClassName" ].ToString(); ;
      }

      private ZenriNex.XmlSequence ProcessStringTableSubStrings( string prefix, BribeNia.DbFramework.Schema.ModelStringTableFolderStringListSequence stringTable )
      {
         ZenriNex.XmlSequence ret = new ZenriNex.XmlSequence();

         if( stringTable == null )
            return ret;

         foreach( BribeNia.DbFramework.Schema.ModelStringTableFolderStringList list in stringTable )
         {
            ZenriNex.XmlInfoSet fieldInfo = new ZenriNex.XmlInfoSet();
            fieldInfo[ "Name" ] = list.Name;
            // The prefix is the folder's dotted path and is never empty here, so the path reads
            // like "Errors.Io.NotFound".
            fieldInfo[ "Path" ] = prefix + "." + list.Name;

            ret.Add( fieldInfo );
         }

         return ret;
      }
   }
}
