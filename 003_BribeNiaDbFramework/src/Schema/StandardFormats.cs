/*
 * Defines fixed choice sets for report display, page setup, sorting, subscription frequency,
 * alignment and permissions as plain enums. Each is bound by XmlType to one shared XML namespace
 * under the given type name. No member sets an explicit value, so each takes its position counting
 * from zero. XmlSerializer writes the member name rather than the number, so renaming a member
 * breaks stored XML, while reordering changes only the integers seen by code that casts or stores
 * them.
 */
namespace BribeNia.DbFramework.Schema {
    using System.Xml.Serialization;
    using ZenriNex;
    
    
    /// <summary>
    /// Form sits at position 0, so an unset ReportDisplayType field holds Form; BarGraph is 4.
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportDisplayType")]
    public enum ReportDisplayType {
        
        Form,
        
        List,
        
        LineGraph,
        
        PieChart,
        
        BarGraph,
    }
    
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportLevelProcessType")]
    public enum ReportLevelProcessType {
        
        Merge,
        
        NewLevel,
    }
    
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportPageOrientation")]
    public enum ReportPageOrientation {
        
        Landscape,
        
        Portrait,
    }
    
    /// <summary>
    /// A4 is 2 by position, after Letter at 0 and Legal at 1.
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportPageType")]
    public enum ReportPageType {
        
        Letter,
        
        Legal,
        
        A4,
    }
    
    /// <summary>
    /// With a single member, the default value and the only valid name are both Placeholder.
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="SampleForms")]
    public enum SampleForms {
        
        Placeholder,
    }
    
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="SequenceTypes")]
    public enum SequenceTypes {
        
        SingleItem,
        
        ShortList,
        
        LongList,
    }
    
    /// <summary>
    /// There is no neutral member here, so default(SortDirections) is Ascending.
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="SortDirections")]
    public enum SortDirections {
        
        Ascending,
        
        Descending,
    }
    
    /// <summary>
    /// None takes position 0, so an unset SortType means no sorting. Ascending is 1 here but 0 in
    /// SortDirections, so converting between the two by number shifts the meaning.
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="SortType")]
    public enum SortType {
        
        None,
        
        Ascending,
        
        Descending,
    }
    
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_AddReport_FieldDefinitionReportOn_DD")]
    public enum _AddReport_FieldDefinitionReportOn_DD {
        
        List,
        
        Record,
    }
    
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_BulkSet_FieldDefinitionAlignment_DD")]
    public enum _BulkSet_FieldDefinitionAlignment_DD {
        
        Left,
        
        Right,
        
        Center,
    }
    
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_DBF_Application_Reports")]
    public enum _DBF_Application_Reports {
        
        Application_RecentChangeHistory,
    }
    
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_DBF_Applications_Notifications")]
    public enum _DBF_Applications_Notifications {
        
        NewRelease,
    }
    
    /// <summary>
    /// Members run from shortest to longest interval, Daily at 0 through EveryYear at 6, so a
    /// numeric comparison such as value &lt; EveryMonth selects Daily, EveryWeek and EveryTwoWeeks.
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_DBF_ReportSubFreq")]
    public enum _DBF_ReportSubFreq {
        
        Daily,
        
        EveryWeek,
        
        EveryTwoWeeks,
        
        EveryMonth,
        
        EveryThreeMonths,
        
        EverySixMonths,
        
        EveryYear,
    }
    
    /// <summary>
    /// Developer is at position 0, so a _Permissions field that is never assigned holds Developer,
    /// not ReadOnly.
    /// </summary>
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_Permissions")]
    public enum _Permissions {
        
        Developer,
        
        ReadOnly,
    }
}
