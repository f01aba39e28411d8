#pragma warning disable
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using ZenriNex;
    using System.Collections.Generic;
    using static BribeNia.DbFramework.Schema.Interfaces;
    
    
    /// <summary>
    ///Object class <c>AdhocReportConfigLevel</c>.
    ///</summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevel")]
    public class AdhocReportConfigLevel : ZenriNex.BaseNode, IProvidesSchema, ISupportsSaxda, 
            Interfaces.IAdhocReportConfigLevel
    {
        
        /// <summary>
        /// A QueryRequest used when we query against the fields of this ctype
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            ///Adds a field to the list of fields to select from the query
            ///</summary>
            public void AddField(BaseField field, ZenriNex.AggregateType aggType)
            {
                // Copies the existing Fields array into a list (or starts empty when Fields is
                // null), appends, then writes a new array back. Every call allocates a new array,
                // and the same field can be added twice, for example once with each aggregate
                // type.
                System.Collections.Generic.List<ZenriNex.FieldReference> fields = this.Fields == null ? 
                                    new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);                
                // The implicit conversion to string supplies the field name; a null field throws
                // here.
                ZenriNex.FieldReference newRef = new ZenriNex.FieldReference((string)field);
                newRef.AggregateType = aggType;
                fields.Add(newRef);
                this.Fields = fields.ToArray();
            }
        }
        
        /// <summary>
        /// This is the internal field, which is defined int the query object, but cannot be publicly accesed.
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class BaseField
        {
            /// <summary>
            /// The name this wrapper stands for. It is also the key used in the storage and in
            /// change tracking, so it must match the property's storage key exactly.
            /// </summary>
            string field;
            public BaseField(string field)
            {
                this.field = field;
            }
        
            /// <summary>
            ///Implicit conversion to string
            ///</summary>
            public static implicit operator string(BaseField bf)
            {
                // A null BaseField throws NullReferenceException here, so IsPresent(BaseField) and
                // QueryRequest.AddField need a non-null argument.
                return bf.field;
            }
        }
        
        /// <summary>
        /// A field which indicates the InternalName of the level.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class InternalNameField : BaseField
        {
            public InternalNameField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the Title of this level.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class TitleField : BaseField
        {
            public TitleField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the Description of the level.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class DescriptionField : BaseField
        {
            public DescriptionField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the RootField.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class RootFieldField : BaseField
        {
            public RootFieldField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the Type.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class TypeField : BaseField
        {
            public TypeField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the LayoutVariation.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class LayoutVariationField : BaseField
        {
            public LayoutVariationField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates indicates the ProcessType.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class ProcessTypeField : BaseField
        {
            public ProcessTypeField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the RecurseThroughField.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class RecurseThroughFieldField : BaseField
        {
            public RecurseThroughFieldField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the CollectDeep.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class CollectDeepField : BaseField
        {
            public CollectDeepField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the LinksFrom.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class LinksFromField : BaseField
        {
            public LinksFromField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the Flatten.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class FlattenField : BaseField
        {
            public FlattenField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the AddIndex.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class AddIndexField : BaseField
        {
            public AddIndexField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the AggregateOnly.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class AggregateOnlyField : BaseField
        {
            public AggregateOnlyField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the CalculationFormula.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class CalculationFormulaField : BaseField
        {
            public CalculationFormulaField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the Condition.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class ConditionField : BaseField
        {
            public ConditionField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the LimitRows.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class LimitRowsField : BaseField
        {
            public LimitRowsField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the FitToContent.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class FitToContentField : BaseField
        {
            public FitToContentField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the WidthPercent.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class WidthPercentField : BaseField
        {
            public WidthPercentField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the HeaderNote.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class HeaderNoteField : BaseField
        {
            public HeaderNoteField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the FooterNote.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class FooterNoteField : BaseField
        {
            public FooterNoteField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the FixedSizeColumn.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class FixedSizeColumnsField : BaseField
        {
            public FixedSizeColumnsField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the ShowSubLevelHeader.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class ShowSubLevelHeaderField : BaseField
        {
            public ShowSubLevelHeaderField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the Position.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class PositionField : BaseField
        {
            public PositionField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the SectionAlignment.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class SectionAlignmentField : BaseField
        {
            public SectionAlignmentField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the VerticalAlignment.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class VerticalAlignmentField : BaseField
        {
            public VerticalAlignmentField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the LeftMargin.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class LeftMarginField : BaseField
        {
            public LeftMarginField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the TopMargin.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class TopMarginField : BaseField
        {
            public TopMarginField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the SectionSpan.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class SectionSpanField : BaseField
        {
            public SectionSpanField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the PageBreakAfter.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class PageBreakAfterField : BaseField
        {
            public PageBreakAfterField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the UserSelectable.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class UserSelectableField : BaseField
        {
            public UserSelectableField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the IsCritical.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class IsCriticalField : BaseField
        {
            public IsCriticalField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the IgnoreContext.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class IgnoreContextField : BaseField
        {
            public IgnoreContextField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the SideBySide.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class SideBySideField : BaseField
        {
            public SideBySideField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the Source.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class SourceField : BaseField
        {
            public SourceField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the ReUseField.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class ReUseFieldField : BaseField
        {
            public ReUseFieldField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the ReUseReport.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class ReUseReportField : BaseField
        {
            public ReUseReportField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the ReUseLevel.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class ReUseLevelField : BaseField
        {
            public ReUseLevelField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the FieldRef.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class FieldRefField : BaseField
        {
            public FieldRefField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the SubLevel.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class SubLevelField : BaseField
        {
            public SubLevelField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the DefaultRendition.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class DefaultRenditionField : BaseField
        {
            public DefaultRenditionField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the TitleRendition.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class TitleRenditionField : BaseField
        {
            public TitleRenditionField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the Coloring.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class ColoringField : BaseField
        {
            public ColoringField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the ChartOptions.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class ChartOptionsField : BaseField
        {
            public ChartOptionsField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the ScriptSource.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class ScriptSourceField : BaseField
        {
            public ScriptSourceField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the CustomRender.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class CustomRenderField : BaseField
        {
            public CustomRenderField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the ConditionalRenditions.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class ConditionalRenditionsField : BaseField
        {
            public ConditionalRenditionsField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the _CreatedBy.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the _CreatedDate.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the _ModifiedBy.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the _ModifiedDate.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A field which indicates the ID.
        /// </summary>        
        [CeliumGeneratedAttribute()]
        public class IDField : BaseField
        {
            public IDField(string a) : base(a) { }
        }
        
        /// <summary>
        /// A predicate creator used when refering to additional fields
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Predicate
        {
            public string Text;
        }
        
        /// <summary>
        /// A class representing the paths of fields with which an end users could make query object
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Pred
        {    
            /// <summary>
            /// A predicate/path constructor to the field InternalName
            /// </summary>
            public static Predicate InternalName (string val)
            { 
                // String predicates wrap the value in double quotes with no space after "=", so
                // Title("Sales") gives the text: Title ="Sales". A null val throws on ToString.
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "InternalName =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field Title
            /// </summary>
            public static Predicate Title (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "Title =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field Description
            /// </summary>
            public static Predicate Description (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "Description =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field RootField
            /// </summary>
            public static Predicate RootField (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "RootField =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field Type
            /// </summary>
            public static Predicate Type (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "Type =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field LayoutVariation
            /// </summary>
            public static Predicate LayoutVariation (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "LayoutVariation =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field ProcessType
            /// </summary>
            public static Predicate ProcessType (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "ProcessType =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field RecurseThroughField
            /// </summary>
            public static Predicate RecurseThroughField (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "RecurseThroughField =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field CollectDeep
            /// </summary>
            public static Predicate CollectDeep (bool val)
            { 
                // Boolean predicates are unquoted and use .NET casing, so CollectDeep(true) gives:
                // CollectDeep =True.
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "CollectDeep =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field LinksFrom
            /// </summary>
            public static Predicate LinksFrom (bool val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "LinksFrom =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field Flatten
            /// </summary>
            public static Predicate Flatten (bool val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "Flatten =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field AddIndex
            /// </summary>
            public static Predicate AddIndex (bool val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "AddIndex =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field AggregateOnly
            /// </summary>
            public static Predicate AggregateOnly (bool val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "AggregateOnly =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field CalculationFormula
            /// </summary>
            public static Predicate CalculationFormula (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "CalculationFormula =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field Condition
            /// </summary>
            public static Predicate Condition (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "Condition =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field LimitRows
            /// </summary>
            public static Predicate LimitRows (double val)
            { 
                // Numeric predicates are unquoted and formatted with the current culture, so 1.5
                // becomes "1.5" or "1,5" depending on the thread's culture.
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "LimitRows =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field FitToContent
            /// </summary>
            public static Predicate FitToContent (bool val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "FitToContent =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field WidthPercent
            /// </summary>
            public static Predicate WidthPercent (double val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "WidthPercent =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field HeaderNote
            /// </summary>
            public static Predicate HeaderNote (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "HeaderNote =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field FooterNote
            /// </summary>
            public static Predicate FooterNote (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "FooterNote =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field FixedSizeColumns
            /// </summary>
            public static Predicate FixedSizeColumns (bool val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "FixedSizeColumns =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field ShowSubLevelHeader
            /// </summary>
            public static Predicate ShowSubLevelHeader (bool val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "ShowSubLevelHeader =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field Position
            /// </summary>
            public static Predicate Position (double val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "Position =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field SectionAlignment
            /// </summary>
            public static Predicate SectionAlignment (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "SectionAlignment =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field VerticalAlignment
            /// </summary>
            public static Predicate VerticalAlignment (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "VerticalAlignment =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field LeftMargin
            /// </summary>
            public static Predicate LeftMargin (int val)
            { 
                // Integer predicate, unquoted; LeftMargin(10) gives: LeftMargin =10.
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "LeftMargin =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field TopMargin
            /// </summary>
            public static Predicate TopMargin (double val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "TopMargin =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field SectionSpan
            /// </summary>
            public static Predicate SectionSpan (double val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "SectionSpan =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field PageBreakAfter
            /// </summary>
            public static Predicate PageBreakAfter (bool val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "PageBreakAfter =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field UserSelectable
            /// </summary>
            public static Predicate UserSelectable (bool val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "UserSelectable =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field IsCritical
            /// </summary>
            public static Predicate IsCritical (bool val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "IsCritical =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field IgnoreContext
            /// </summary>
            public static Predicate IgnoreContext (bool val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "IgnoreContext =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field SideBySide
            /// </summary>
            public static Predicate SideBySide (bool val)
            { 
                string quote = ""; Predicate pred = new Predicate(); 
                pred.Text =  "SideBySide =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field Source
            /// </summary>
            public static Predicate Source (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "Source =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field ReUseField
            /// </summary>
            public static Predicate ReUseField (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "ReUseField =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field ReUseReport
            /// </summary>
            public static Predicate ReUseReport (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "ReUseReport =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field ReUseLevel
            /// </summary>
            public static Predicate ReUseLevel (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "ReUseLevel =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field _CreatedBy
            /// </summary>
            public static Predicate _CreatedBy (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "_CreatedBy =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field _CreatedDate
            /// </summary>
            public static Predicate _CreatedDate (DateTime val)
            { 
                // Dates are quoted and formatted by DateTime.ToString with the current culture, so
                // the text depends on the thread's culture settings.
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "_CreatedDate =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field _ModifiedBy
            /// </summary>
            public static Predicate _ModifiedBy (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "_ModifiedBy =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field _ModifiedDate
            /// </summary>
            public static Predicate _ModifiedDate (DateTime val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "_ModifiedDate =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        
            /// <summary>
            /// A predicate/path constructor to the field ID
            /// </summary>
            public static Predicate ID (string val)
            { 
                string quote = "\""; Predicate pred = new Predicate(); 
                pred.Text =  "ID =" + quote + val.ToString() + quote; 
                return pred; 
            }    
        }
        
        /// <summary>
        /// A class representing the available fields
        /// </summary>
        [CeliumGeneratedAttribute()]
        public class Fields
        {
            /// <summary>
            /// Holds only static members; the constructor exists so the class can still be
            /// instantiated.
            /// </summary>
            public Fields() {}        
            /// <summary>
            /// Each string must equal the storage key used by the matching property below. A
            /// mismatch makes IsPresent and query field references point at a different field.
            /// </summary>
            public static InternalNameField InternalName = new InternalNameField("InternalName");
            public static TitleField Title = new TitleField("Title");
            public static DescriptionField Description = new DescriptionField("Description");
            public static RootFieldField RootField = new RootFieldField("RootField");
            public static TypeField Type = new TypeField("Type");
            public static LayoutVariationField LayoutVariation = new LayoutVariationField("LayoutVariation");
            public static ProcessTypeField ProcessType = new ProcessTypeField("ProcessType");
            public static RecurseThroughFieldField RecurseThroughField = new RecurseThroughFieldField("RecurseThroughField");
            public static CollectDeepField CollectDeep = new CollectDeepField("CollectDeep");
            public static LinksFromField LinksFrom = new LinksFromField("LinksFrom");
            public static FlattenField Flatten = new FlattenField("Flatten");
            public static AddIndexField AddIndex = new AddIndexField("AddIndex");
            public static AggregateOnlyField AggregateOnly = new AggregateOnlyField("AggregateOnly");
            public static CalculationFormulaField CalculationFormula = new CalculationFormulaField("CalculationFormula");
            public static ConditionField Condition = new ConditionField("Condition");
            public static LimitRowsField LimitRows = new LimitRowsField("LimitRows");
            public static FitToContentField FitToContent = new FitToContentField("FitToContent");
            public static WidthPercentField WidthPercent = new WidthPercentField("WidthPercent");
            public static HeaderNoteField HeaderNote = new HeaderNoteField("HeaderNote");
            public static FooterNoteField FooterNote = new FooterNoteField("FooterNote");
            public static FixedSizeColumnsField FixedSizeColumns = new FixedSizeColumnsField("FixedSizeColumns");
            public static ShowSubLevelHeaderField ShowSubLevelHeader = new ShowSubLevelHeaderField("ShowSubLevelHeader");
            public static PositionField Position = new PositionField("Position");
            public static SectionAlignmentField SectionAlignment = new SectionAlignmentField("SectionAlignment");
            public static VerticalAlignmentField VerticalAlignment = new VerticalAlignmentField("VerticalAlignment");
            public static LeftMarginField LeftMargin = new LeftMarginField("LeftMargin");
            public static TopMarginField TopMargin = new TopMarginField("TopMargin");
            public static SectionSpanField SectionSpan = new SectionSpanField("SectionSpan");
            public static PageBreakAfterField PageBreakAfter = new PageBreakAfterField("PageBreakAfter");
            public static UserSelectableField UserSelectable = new UserSelectableField("UserSelectable");
            public static IsCriticalField IsCritical = new IsCriticalField("IsCritical");
            public static IgnoreContextField IgnoreContext = new IgnoreContextField("IgnoreContext");
            public static SideBySideField SideBySide = new SideBySideField("SideBySide");
            public static SourceField Source = new SourceField("Source");
            public static ReUseFieldField ReUseField = new ReUseFieldField("ReUseField");
            public static ReUseReportField ReUseReport = new ReUseReportField("ReUseReport");
            public static ReUseLevelField ReUseLevel = new ReUseLevelField("ReUseLevel");
            /// <summary>
            /// The nested-object fields FieldRef through ConditionalRenditions have no Pred
            /// builders; only scalar fields can be filtered by value.
            /// </summary>
            public static FieldRefField FieldRef = new FieldRefField("FieldRef");
            public static SubLevelField SubLevel = new SubLevelField("SubLevel");
            public static DefaultRenditionField DefaultRendition = new DefaultRenditionField("DefaultRendition");
            public static TitleRenditionField TitleRendition = new TitleRenditionField("TitleRendition");
            public static ColoringField Coloring = new ColoringField("Coloring");
            public static ChartOptionsField ChartOptions = new ChartOptionsField("ChartOptions");
            public static ScriptSourceField ScriptSource = new ScriptSourceField("ScriptSource");
            public static CustomRenderField CustomRender = new CustomRenderField("CustomRender");
            public static ConditionalRenditionsField ConditionalRenditions = new ConditionalRenditionsField("ConditionalRenditions");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
        
        /// <summary>
        /// Structure to hold a reference to a field within the object for tracking changes
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// Local flag to indicating whether this object is a changes-only object
        /// </summary>
        public bool ChangesOnly = false;
        
        /// <summary>
        /// Local query engine host
        /// </summary>
        private IQueryEngineHost host;
        
        /// <summary>
        ///Local list used to indicate if field has been inflated
        ///</summary>
        private Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// Storage is created first because the Schema and SchemaElementName setters write straight
        /// into storage. Reordering these lines would dereference a missing store.
        /// </summary>
        public AdhocReportConfigLevel(IApplicationRepository app)
        {
            this.storage = new XmlInfoSet();
            this.host = app.Host;
            // The schema is looked up by its namespace string. It must match the XmlType namespace
            // on this class and the strings used in GetCType and GetFieldDef.
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "AdhocReportConfigLevel";
            this.App = app;
        }
        
        /// <summary>
        ///Constructor which creates a new xml based on the ctype of the Schema passed in
        ///</summary>
        public AdhocReportConfigLevel(Schema schema, Schema.ComplexType ctype)
        {
            // Storage is created before Schema is assigned, for the same reason as in the
            // repository constructor. This overload sets no host or App.
            this.storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Assigns nothing. Storage is set only when ImportData runs, and every property reads
        /// through storage.
        /// </summary>
        public AdhocReportConfigLevel()
        {
        }

        /// <summary>
        /// Creates a AdhocReportConfigLevel object based on a Datasource which implements IDataSourceNode (copies the data)
        /// </summary>
        public AdhocReportConfigLevel(IDataSource source)
            : this(source, true)
        {
        }
        
        
        /// <summary>
        /// Creates a AdhocReportConfigLevel object based on a Datasource which implements IDataSourceNode optional copy the data
        /// </summary>
        public AdhocReportConfigLevel(IDataSource source, bool copy)
        {
            // Import runs first and may replace storage with a copy or with the source itself.
            // Schema and element name are assigned afterwards, so they land on whichever store
            // import installed.
            storage = new XmlInfoSet();
            ImportData(source, copy);
            // The source must also implement IProvidesSchema, or this cast throws.
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }
        
        /// <summary>
        /// Returns an AdhocReportConfigLevel with only the updated fields present
        /// </summary>
        public AdhocReportConfigLevel GetChanges()
        {
            // The result gets a fresh store with the same schema and element, and contains only
            // changed fields.
            AdhocReportConfigLevel newData = new AdhocReportConfigLevel(Schema, Schema.FindElement(SchemaElementName));
            // Marks the result as a partial object so consumers can tell that absent fields mean
            // "unchanged" rather than empty.
            newData.ChangesOnly = true;
            // When the object is Unchanged, the result is empty even if a ___ChangedFields table
            // exists in storage.
            if (this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
            {
                return newData;
            }
            else if (this.storage.Contains("___ChangedFields"))
            {
                // This literal must stay equal to ChangedFieldsID, which ChangedField writes
                // under.
                Hashtable changedFields = (Hashtable)this.storage["___ChangedFields"];
                foreach (string key in changedFields.Keys)
                {
                    // Values are assigned by key from this object's storage. Nested objects are
                    // carried as stored, not re-wrapped.
                    newData.storage[key] = storage[key];
                }                
                return newData;
            }
            else
            {
                // Reached when the status is not Unchanged but no field was recorded, for example
                // after ChangeStatus was set directly. The result is empty.
                return newData;
            }
        }
        
        /// <summary>
        /// Each object and sub-object tracks changes to fields.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                // A missing status key means Unchanged. Keys starting with three underscores are
                // reserved for tracking data and must not be used as field names.
                if (!this.storage.Contains("___ChangeStatus"))
                {
                    return ChangeStatus.Unchanged;
                }
                else
                {
                   return (ChangeStatus)storage["___ChangeStatus"];
                }
            }
            set
            {
                // Setting this directly does not touch the changed-field table. Setting Unchanged
                // makes GetChanges return an empty object while the table is kept.
                storage["___ChangeStatus"] = value;
            }
        }
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }
        
        /// <summary>
        /// Returns true if the field is present in this particular object (this is for small queries which have not retrieved all the data fields)
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return IsPresent((string)field);
        }
        
        /// <summary>
        /// Returns true if the field is present in this particular object (this is for small queries which have not retrieved all the data fields)
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            // Only ImportData fills initializedFields. Assigning a property does not mark it
            // present, and fields stay marked across later imports because the table is never
            // cleared.
            return initializedFields.Contains(fieldName);
        }
        
        /// <summary>
        /// Retrieves the cType definition from the data model layer
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app)
        {
            // Uses the same schema namespace and element name as the repository constructor. A
            // rename on either side breaks these lookups.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigLevel");
        }
        
        /// <summary>
        /// Retrieves a field definition from the data model layer
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigLevel").FindField(fieldName);
        }
        
        /// <summary>
        /// Overriden implentation of ImportData, tests to make sure data being copied is IDataSourceNode via cast
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            // Only node-shaped sources are accepted. Anything else throws InvalidCastException
            // before storage is touched.
            if(!(data is IDataSourceNode))
                throw new System.InvalidCastException();
            if (copyData)
            {
                // Copy mode builds an independent store, so later edits here do not reach the
                // source. ChangedFieldsID is passed so the store knows which key holds the change
                // table.
                XmlInfoSet myCopy = new XmlInfoSet();
                myCopy.Schema = this.Schema;
                myCopy.SchemaElementName = this.SchemaElementName;
                myCopy.ImportData(data as IDataSourceNode, ChangedFieldsID);
                this.storage = myCopy;
            }
            else
            {
                // No-copy mode uses the source object itself as storage, so writes through this
                // object change the source. A source that is not an XmlInfoSet throws
                // InvalidCastException here.
                this.storage = (XmlInfoSet)data;
            }
            // find out which fields were initialized
            foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(field.Name) != null)
                {
                    initializedFields[field.Name] = true;
                }
            }
        }
        
        /// <summary>
        /// Overriding implementation of schema to point to data store but allow set
        /// </summary>
        public override Schema Schema
        {
            // Schema lives in storage, so replacing storage (as ImportData does) also replaces the
            // schema seen here.
            get
            {
                return storage.Schema;
            }
            set
            {
                storage.Schema = value;
            }
        }
        
        /// <summary>
        /// Overriding implementation of schema element name to point to data store but allow set
        /// </summary>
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
        /// Helper method which tracks changed fields
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            // The status is set first, so even a field recorded into a new table leaves the object
            // Modified.
            this.ChangeStatus = ChangeStatus.Modified;
            // The table is created lazily. Both null and DBNull count as missing, because the
            // store can return either for an absent key.
            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
            {
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            // Keyed by field name, so repeated writes to one field are recorded once; the value
            // true is never read.
            changedFields[fieldName] = true;
        }
        
        /// <summary>
        /// Return a new instance of the service class for this object
        /// </summary>
        public AdhocReportConfigLevelTypeServices Services(IApplicationRepository app)
        {
            // Each call builds a new service bound to the repository's host; nothing is cached.
            return new AdhocReportConfigLevelTypeServices(app.Host);
        }
        
        /// <summary>
        /// Internal name
        /// </summary>
        public string InternalName
        {
            get
            {
                object retData = storage["InternalName"];
                
                // Absent and DBNull both read as the empty string, so a stored empty string cannot
                // be told apart from an unset field.
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    // A stored value that is not a string throws InvalidCastException here.
                    return (string)retData;
                }
            }
            set
            {
                // Every setter marks the field changed, even when the new value equals the old one
                // or is null.
                storage["InternalName"] = value;
                ChangedField("InternalName");
            }
        }
        
        /// <summary>
        /// A name which is more human readable as opposed to the InternalName
        /// </summary>
        public string Title
        {
            get
            {
                object retData = storage["Title"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["Title"] = value;
                ChangedField("Title");
            }
        }
        
        /// <summary>
        /// A description of the level
        /// </summary>
        public string Description
        {
            get
            {
                object retData = storage["Description"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["Description"] = value;
                ChangedField("Description");
            }
        }
        
        /// <summary>
        /// Refers to the element passed in from the parent node
        /// </summary>
        public string RootField
        {
            get
            {
                object retData = storage["RootField"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["RootField"] = value;
                ChangedField("RootField");
            }
        }
        
        /// <summary>
        /// Type of the report (this will be deprecated)
        /// </summary>
        public ReportDisplayType Type
        {
            get
            {
                object retData = storage["Type"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    // An unset field reads as List, the same as an explicit List, so GetChanges is
                    // the only way to see whether it was set.
                    return ReportDisplayType.List;
                }
                else                
                {
                    // The value is parsed by name (a numeric string also parses). A name missing
                    // from the enum throws ArgumentException.
                    return (ReportDisplayType)Enum.Parse(typeof(ReportDisplayType), retData.ToString());
                }
            }
            set
            {
                // Stored as the enum name rather than the number, which keeps stored data readable
                // and makes the getter's Enum.Parse round-trip.
                storage["Type"] = value.ToString();
                ChangedField("Type");
            }
        }
        
        /// <summary>
        /// Style for rendering the report
        /// </summary>
        public AdhocReportConfigLevelLayoutVariation_DD LayoutVariation
        {
            get
            {
                object retData = storage["LayoutVariation"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    // Unset reads as Normal.
                    return AdhocReportConfigLevelLayoutVariation_DD.Normal;
                }
                else                
                {
                    return (AdhocReportConfigLevelLayoutVariation_DD)Enum.Parse(typeof(AdhocReportConfigLevelLayoutVariation_DD), retData.ToString());
                }
            }
            set
            {
                storage["LayoutVariation"] = value.ToString();
                ChangedField("LayoutVariation");
            }
        }
        
        public ReportLevelProcessType ProcessType
        {
            get
            {
                object retData = storage["ProcessType"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    // Unset reads as NewLevel.
                    return ReportLevelProcessType.NewLevel;
                }
                else                
                {
                    return (ReportLevelProcessType)Enum.Parse(typeof(ReportLevelProcessType), retData.ToString());
                }
            }
            set
            {
                storage["ProcessType"] = value.ToString();
                ChangedField("ProcessType");
            }
        }
        
        /// <summary>
        /// The name of an element within the current context which is recursive
        /// </summary>
        public string RecurseThroughField
        {
            get
            {
                object retData = storage["RecurseThroughField"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["RecurseThroughField"] = value;
                ChangedField("RecurseThroughField");
            }
        }
        
        /// <summary>
        /// Whether or not to recurse through the xml or object tree
        /// </summary>
        public bool CollectDeep
        {
            get
            {
                object retData = storage["CollectDeep"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    // Unboxing needs the stored object to be exactly a bool. A value stored as a
                    // string such as "true" throws InvalidCastException.
                    return (bool)retData;
                }
            }
            set
            {
                storage["CollectDeep"] = value;
                ChangedField("CollectDeep");
            }
        }
        
        /// <summary>
        /// Whether links to other objects are created in the report navigation (the data is pre-queried in all cases)
        /// </summary>
        public bool LinksFrom
        {
            get
            {
                object retData = storage["LinksFrom"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    return (bool)retData;
                }
            }
            set
            {
                storage["LinksFrom"] = value;
                ChangedField("LinksFrom");
            }
        }
        
        /// <summary>
        /// Whether to display multi-record level data in the same row as the parent (essentially "splits" a recordset into multiple records in the same row)
        /// </summary>
        public bool Flatten
        {
            get
            {
                object retData = storage["Flatten"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    return (bool)retData;
                }
            }
            set
            {
                storage["Flatten"] = value;
                ChangedField("Flatten");
            }
        }
        
        /// <summary>
        /// For multi-recordset levels, adds the index of the record into the rendering context
        /// </summary>
        public bool AddIndex
        {
            get
            {
                object retData = storage["AddIndex"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    return (bool)retData;
                }
            }
            set
            {
                storage["AddIndex"] = value;
                ChangedField("AddIndex");
            }
        }
        
        /// <summary>
        /// Whether or not to only show aggregate rows in the report (for a flat report)
        /// </summary>
        public bool AggregateOnly
        {
            get
            {
                object retData = storage["AggregateOnly"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    return (bool)retData;
                }
            }
            set
            {
                storage["AggregateOnly"] = value;
                ChangedField("AggregateOnly");
            }
        }
        
        /// <summary>
        /// A formula to calculate the field based on the fields already rendered
        /// </summary>
        public string CalculationFormula
        {
            get
            {
                object retData = storage["CalculationFormula"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["CalculationFormula"] = value;
                ChangedField("CalculationFormula");
            }
        }
        
        /// <summary>
        /// A formula to decide if this level is rendered
        /// </summary>
        public string Condition
        {
            get
            {
                object retData = storage["Condition"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["Condition"] = value;
                ChangedField("Condition");
            }
        }
        
        /// <summary>
        /// Max rows to display
        /// </summary>
        public double LimitRows
        {
            get
            {
                object retData = storage["LimitRows"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    // 0.0 is returned when unset, so an unset limit is indistinguishable from an
                    // explicit zero.
                    return 0.0;
                }
                else                
                {
                    // Unboxing needs an exact double. A boxed int or decimal written into storage
                    // by other code throws InvalidCastException here.
                    return (double)retData;
                }
            }
            set
            {
                storage["LimitRows"] = value;
                ChangedField("LimitRows");
            }
        }
        
        /// <summary>
        /// Whether or not the resulting report should resize the columns to the content (this is currently deprecated)
        /// </summary>
        public bool FitToContent
        {
            get
            {
                object retData = storage["FitToContent"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    return (bool)retData;
                }
            }
            set
            {
                storage["FitToContent"] = value;
                ChangedField("FitToContent");
            }
        }
        
        /// <summary>
        /// Percent of the page that this level is to use
        /// </summary>
        public double WidthPercent
        {
            get
            {
                object retData = storage["WidthPercent"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    // Unset reads as 0.0; no range is enforced on set, so values outside 0 to 100
                    // are stored as given.
                    return 0.0;
                }
                else                
                {
                    return (double)retData;
                }
            }
            set
            {
                storage["WidthPercent"] = value;
                ChangedField("WidthPercent");
            }
        }
        
        public string HeaderNote
        {
            get
            {
                object retData = storage["HeaderNote"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["HeaderNote"] = value;
                ChangedField("HeaderNote");
            }
        }
        
        public string FooterNote
        {
            get
            {
                object retData = storage["FooterNote"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["FooterNote"] = value;
                ChangedField("FooterNote");
            }
        }
        
        /// <summary>
        /// Whether or column sizes should be fitted to content accross multiple pages
        /// </summary>
        public bool FixedSizeColumns
        {
            get
            {
                object retData = storage["FixedSizeColumns"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    return (bool)retData;
                }
            }
            set
            {
                storage["FixedSizeColumns"] = value;
                ChangedField("FixedSizeColumns");
            }
        }
        
        /// <summary>
        /// Whether to show the header for the current level or just mark if the level is there for display
        /// </summary>
        public bool ShowSubLevelHeader
        {
            get
            {
                object retData = storage["ShowSubLevelHeader"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    return (bool)retData;
                }
            }
            set
            {
                storage["ShowSubLevelHeader"] = value;
                ChangedField("ShowSubLevelHeader");
            }
        }
        
        /// <summary>
        /// Relative position
        /// </summary>
        public double Position
        {
            get
            {
                object retData = storage["Position"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return 0.0;
                }
                else                
                {
                    return (double)retData;
                }
            }
            set
            {
                storage["Position"] = value;
                ChangedField("Position");
            }
        }
        
        /// <summary>
        /// Horizontal alignment for the rendered output (not implemented)
        /// </summary>
        public AlignmentTypes SectionAlignment
        {
            get
            {
                object retData = storage["SectionAlignment"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    // Unset reads as Left.
                    return AlignmentTypes.Left;
                }
                else                
                {
                    return (AlignmentTypes)Enum.Parse(typeof(AlignmentTypes), retData.ToString());
                }
            }
            set
            {
                storage["SectionAlignment"] = value.ToString();
                ChangedField("SectionAlignment");
            }
        }
        
        /// <summary>
        /// Vertical alignment for the rendered output (not implemented)
        /// </summary>
        public AdhocReportConfigLevelVerticalAlignment_DD VerticalAlignment
        {
            get
            {
                object retData = storage["VerticalAlignment"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    // Unset reads as Top.
                    return AdhocReportConfigLevelVerticalAlignment_DD.Top;
                }
                else                
                {
                    return (AdhocReportConfigLevelVerticalAlignment_DD)Enum.Parse(typeof(AdhocReportConfigLevelVerticalAlignment_DD), retData.ToString());
                }
            }
            set
            {
                storage["VerticalAlignment"] = value.ToString();
                ChangedField("VerticalAlignment");
            }
        }
        
        /// <summary>
        /// Left Margin for the output (not implemented)
        /// </summary>
        public int LeftMargin
        {
            get
            {
                object retData = storage["LeftMargin"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return 0;
                }
                else                
                {
                    // Unboxing needs an exact int; a stored double or long throws
                    // InvalidCastException.
                    return (int)retData;
                }
            }
            set
            {
                storage["LeftMargin"] = value;
                ChangedField("LeftMargin");
            }
        }
        
        /// <summary>
        /// Top Margin for the Rendered Output (not implemented)
        /// </summary>
        public double TopMargin
        {
            get
            {
                object retData = storage["TopMargin"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return 0.0;
                }
                else                
                {
                    return (double)retData;
                }
            }
            set
            {
                storage["TopMargin"] = value;
                ChangedField("TopMargin");
            }
        }
        
        /// <summary>
        /// Not implemented
        /// </summary>
        public double SectionSpan
        {
            get
            {
                object retData = storage["SectionSpan"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return 0.0;
                }
                else                
                {
                    return (double)retData;
                }
            }
            set
            {
                storage["SectionSpan"] = value;
                ChangedField("SectionSpan");
            }
        }
        
        /// <summary>
        /// Creates a page break after the level
        /// </summary>
        public bool PageBreakAfter
        {
            get
            {
                object retData = storage["PageBreakAfter"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    return (bool)retData;
                }
            }
            set
            {
                storage["PageBreakAfter"] = value;
                ChangedField("PageBreakAfter");
            }
        }
        
        /// <summary>
        /// Whether or not to let the user select whether this level is displayed or not (not implemented in navigator yet)
        /// </summary>
        public bool UserSelectable
        {
            get
            {
                object retData = storage["UserSelectable"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    return (bool)retData;
                }
            }
            set
            {
                storage["UserSelectable"] = value;
                ChangedField("UserSelectable");
            }
        }
        
        /// <summary>
        /// Whether or not a missing level is critical to the report (not implemented)
        /// </summary>
        public bool IsCritical
        {
            get
            {
                object retData = storage["IsCritical"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    return (bool)retData;
                }
            }
            set
            {
                storage["IsCritical"] = value;
                ChangedField("IsCritical");
            }
        }
        
        /// <summary>
        /// Whether or not to ignore the result of the "FirstMatch" and use the actual matched record instead
        /// </summary>
        public bool IgnoreContext
        {
            get
            {
                object retData = storage["IgnoreContext"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    return (bool)retData;
                }
            }
            set
            {
                storage["IgnoreContext"] = value;
                ChangedField("IgnoreContext");
            }
        }
        
        /// <summary>
        /// When render views side by side or in alot rectangles, what layer adhoc navigator refers to when making those parts collapsable
        /// </summary>
        public bool SideBySide
        {
            get
            {
                object retData = storage["SideBySide"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return false;
                }
                else                
                {
                    return (bool)retData;
                }
            }
            set
            {
                storage["SideBySide"] = value;
                ChangedField("SideBySide");
            }
        }
        
        /// <summary>
        /// Primary XSD load file path & name
        /// </summary>
        public string Source
        {
            get
            {
                object retData = storage["Source"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["Source"] = value;
                ChangedField("Source");
            }
        }
        
        /// <summary>
        /// Sets that we should re-use a field - for recursive queries
        /// </summary>
        public string ReUseField
        {
            get
            {
                object retData = storage["ReUseField"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["ReUseField"] = value;
                ChangedField("ReUseField");
            }
        }
        
        /// <summary>
        /// Sets that we should re-use a field - for recursive queries
        /// </summary>
        public string ReUseReport
        {
            get
            {
                object retData = storage["ReUseReport"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["ReUseReport"] = value;
                ChangedField("ReUseReport");
            }
        }
        
        /// <summary>
        /// Sets that we should re-use a field - for recursive queries
        /// </summary>
        public string ReUseLevel
        {
            get
            {
                object retData = storage["ReUseLevel"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["ReUseLevel"] = value;
                ChangedField("ReUseLevel");
            }
        }
        
        /// <summary>
        /// References Field
        /// </summary>
        public AdhocReportConfigLevelFieldRefSequence FieldRef
        {
            get
            {
                object retData = storage["FieldRef"];
                
                // Unset nested objects read as null, unlike scalar fields, which fall back to
                // defaults. Callers must null-check.
                if (retData == null || retData == Convert.DBNull)
                {
                    return null;
                }
                else                
                {
                    // A new wrapper is built on every read, over the stored data without copying
                    // it, so edits through the returned object write into this object's stored
                    // data. Those edits do not call this object's ChangedField, and a stored value
                    // that is not an IDataSource reaches the wrapper as null.
                    return new AdhocReportConfigLevelFieldRefSequence(retData as IDataSource, false);
                }
            }
            set
            {
                // Stores the exported data of the value rather than the wrapper. Assigning null
                // clears the field and still records it as changed.
                storage["FieldRef"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
                ChangedField("FieldRef");
            }
        }
        
        /// <summary>
        /// References Level
        /// </summary>
        public AdhocReportConfigLevelSequence SubLevel
        {
            get
            {
                object retData = storage["SubLevel"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return null;
                }
                else                
                {
                    // A new sequence wrapper over the stored data on each read. Comparing two
                    // reads by reference is always false.
                    return new AdhocReportConfigLevelSequence(retData as IDataSource, false);
                }
            }
            set
            {
                storage["SubLevel"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
                ChangedField("SubLevel");
            }
        }
        
        /// <summary>
        /// References FieldFormatting
        /// </summary>
        public FieldFormatting DefaultRendition
        {
            get
            {
                object retData = storage["DefaultRendition"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return null;
                }
                else                
                {
                    return new FieldFormatting(retData as IDataSource, false);
                }
            }
            set
            {
                storage["DefaultRendition"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
                ChangedField("DefaultRendition");
            }
        }
        
        /// <summary>
        /// References FieldFormatting
        /// </summary>
        public FieldFormatting TitleRendition
        {
            get
            {
                object retData = storage["TitleRendition"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return null;
                }
                else                
                {
                    return new FieldFormatting(retData as IDataSource, false);
                }
            }
            set
            {
                storage["TitleRendition"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
                ChangedField("TitleRendition");
            }
        }
        
        /// <summary>
        /// References Coloring
        /// </summary>
        public AdhocReportConfigLevelColoring Coloring
        {
            get
            {
                object retData = storage["Coloring"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return null;
                }
                else                
                {
                    return new AdhocReportConfigLevelColoring(retData as IDataSource, false);
                }
            }
            set
            {
                storage["Coloring"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
                ChangedField("Coloring");
            }
        }
        
        /// <summary>
        /// References ChartOptions
        /// </summary>
        public AdhocReportConfigLevelChartOptions ChartOptions
        {
            get
            {
                object retData = storage["ChartOptions"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return null;
                }
                else                
                {
                    return new AdhocReportConfigLevelChartOptions(retData as IDataSource, false);
                }
            }
            set
            {
                storage["ChartOptions"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
                ChangedField("ChartOptions");
            }
        }
        
        /// <summary>
        /// A script source (javascript) which can be used to inject custom behavior
        /// </summary>
        public AdhocReportConfigLevelScriptSource ScriptSource
        {
            get
            {
                object retData = storage["ScriptSource"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return null;
                }
                else                
                {
                    return new AdhocReportConfigLevelScriptSource(retData as IDataSource, false);
                }
            }
            set
            {
                storage["ScriptSource"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
                ChangedField("ScriptSource");
            }
        }
        
        /// <summary>
        /// References CustomRender
        /// </summary>
        public AdhocReportConfigLevelCustomRender CustomRender
        {
            get
            {
                object retData = storage["CustomRender"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return null;
                }
                else                
                {
                    return new AdhocReportConfigLevelCustomRender(retData as IDataSource, false);
                }
            }
            set
            {
                storage["CustomRender"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
                ChangedField("CustomRender");
            }
        }
        
        /// <summary>
        /// References ConditionalFormatting
        /// </summary>
        public ConditionalFormattingSequence ConditionalRenditions
        {
            get
            {
                object retData = storage["ConditionalRenditions"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return null;
                }
                else                
                {
                    return new ConditionalFormattingSequence(retData as IDataSource, false);
                }
            }
            set
            {
                storage["ConditionalRenditions"] = (value == null ? null : ((ISupportsSaxda)value).ExportData());
                ChangedField("ConditionalRenditions");
            }
        }
        
        public string _CreatedBy
        {
            get
            {
                object retData = storage["_CreatedBy"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }
        
        public DateTime _CreatedDate
        {
            get
            {
                object retData = storage["_CreatedDate"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    // Unset dates read as the utility's NullDate rather than DateTime.MinValue;
                    // callers should compare against that value.
                    return Radeo.Utilities.Utility.NullDate;
                }
                else                
                {
                    // Unboxing needs an exact DateTime; a stored date string throws
                    // InvalidCastException.
                    return (DateTime)retData;
                }
            }
            set
            {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }
        
        public string _ModifiedBy
        {
            get
            {
                object retData = storage["_ModifiedBy"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }
        
        public DateTime _ModifiedDate
        {
            get
            {
                object retData = storage["_ModifiedDate"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                else                
                {
                    return (DateTime)retData;
                }
            }
            set
            {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }
        
        public string ID
        {
            get
            {
                object retData = storage["ID"];
                
                if (retData == null || retData == Convert.DBNull)
                {
                    // Unset reads as the empty string.
                    return "";
                }
                else                
                {
                    return (string)retData;
                }
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }

        /// <summary>
        /// Explicit implementation of ImportData, delegates to the base implementation
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            // The explicit interface import goes to the base implementation, not to the
            // two-argument override above, so it does not refill initializedFields.
            base.ImportData(data);
        }
    }
}
