using System;
/* CELIUM GENERATED CODE: DO NOT EDIT. */

#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
    using ZenriNex;
    using TransactionContext = Radeo.Utilities.Utility.TransactionContext;
    
    /// <summary>
    /// Path expression builder. <br />
    /// </summary>
    /// <exclude />
    public partial class PathBuilder {
        
        /// <summary>
        /// Class ReportsPath <br />
        /// &lt;Reports /&gt; <br />
        /// </summary>
        public partial class ReportsPath : global::ZenriNex.BasePath, global::ZenriNex.ICeliumPathWrapper {
            
            public PathBuilder.ReportsAllScriptsPath AllScripts(ReportsAllScripts.BaseField field, string comp, object val) {
                string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ReportsAllScriptsPath(path,"AllScripts",((string)(field) + comp + valDelim + strVal + valDelim));
            }
            
            public PathBuilder.ReportsAllScriptsPath AllScripts(params ReportsAllScripts.Predicate[] pred) {
                if (pred.Length ==  1)
                    return new PathBuilder.ReportsAllScriptsPath(path,"AllScripts", pred[0].Text);
                var txt = "";
                foreach (var p in pred)
                    txt += (txt != "" ? ", " : "") + p.Text;
                return new PathBuilder.ReportsAllScriptsPath(path,"AllScripts", txt);
            }
            
            public PathBuilder.ReportsAllFieldsPath AllFields() {
                return new PathBuilder.ReportsAllFieldsPath(path,"AllFields","");
            }
            
            public PathBuilder.ReportsAllFieldsPath AllFields(string predicate) {
                return new PathBuilder.ReportsAllFieldsPath(path,"AllFields",predicate);
            }
            
            public PathBuilder.ReportsAllFieldsPath AllFields(ReportsAllFields.BaseField field, object val) {
                return this.AllFields(field, "=", val);
            }
            
            public PathBuilder.ReportsAllFieldsPath AllFields(ReportsAllFields.BaseField field, string comp, object val) {
                string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ReportsAllFieldsPath(path,"AllFields",((string)(field) + comp + valDelim + strVal + valDelim));
            }
            
            public PathBuilder.ReportsAllFieldsPath AllFields(params ReportsAllFields.Predicate[] pred) {
                if (pred.Length ==  1)
                    return new PathBuilder.ReportsAllFieldsPath(path,"AllFields", pred[0].Text);
                var txt = "";
                foreach (var p in pred)
                    txt += (txt != "" ? ", " : "") + p.Text;
                return new PathBuilder.ReportsAllFieldsPath(path,"AllFields", txt);
            }
            
            public PathBuilder.ReportsAllChangesInputPath AllChangesInput() {
                return new PathBuilder.ReportsAllChangesInputPath(path,"AllChangesInput","");
            }
            
            public PathBuilder.ReportsAllChangesInputPath AllChangesInput(string predicate) {
                return new PathBuilder.ReportsAllChangesInputPath(path,"AllChangesInput",predicate);
            }
            
            public PathBuilder.ReportsAllChangesInputPath AllChangesInput(ReportsAllChangesInput.BaseField field, object val) {
                return this.AllChangesInput(field, "=", val);
            }
            
            public PathBuilder.ReportsAllChangesInputPath AllChangesInput(ReportsAllChangesInput.BaseField field, string comp, object val) {
                string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ReportsAllChangesInputPath(path,"AllChangesInput",((string)(field) + comp + valDelim + strVal + valDelim));
            }
            
            public PathBuilder.ReportsAllChangesInputPath AllChangesInput(params ReportsAllChangesInput.Predicate[] pred) {
                if (pred.Length ==  1)
                    return new PathBuilder.ReportsAllChangesInputPath(path,"AllChangesInput", pred[0].Text);
                var txt = "";
                foreach (var p in pred)
                    txt += (txt != "" ? ", " : "") + p.Text;
                return new PathBuilder.ReportsAllChangesInputPath(path,"AllChangesInput", txt);
            }
            
            public PathBuilder.ReportsFieldsByWorkflowPath FieldsByWorkflow() {
                return new PathBuilder.ReportsFieldsByWorkflowPath(path,"FieldsByWorkflow","");
            }
            
            public PathBuilder.ReportsFieldsByWorkflowPath FieldsByWorkflow(string predicate) {
                return new PathBuilder.ReportsFieldsByWorkflowPath(path,"FieldsByWorkflow",predicate);
            }
            
            public PathBuilder.ReportsFieldsByWorkflowPath FieldsByWorkflow(ReportsFieldsByWorkflow.BaseField field, object val) {
                return this.FieldsByWorkflow(field, "=", val);
            }
            
            public PathBuilder.ReportsFieldsByWorkflowPath FieldsByWorkflow(ReportsFieldsByWorkflow.BaseField field, string comp, object val) {
                string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ReportsFieldsByWorkflowPath(path,"FieldsByWorkflow",((string)(field) + comp + valDelim + strVal + valDelim));
            }
            
            public PathBuilder.ReportsFieldsByWorkflowPath FieldsByWorkflow(params ReportsFieldsByWorkflow.Predicate[] pred) {
                if (pred.Length ==  1)
                    return new PathBuilder.ReportsFieldsByWorkflowPath(path,"FieldsByWorkflow", pred[0].Text);
                var txt = "";
                foreach (var p in pred)
                    txt += (txt != "" ? ", " : "") + p.Text;
                return new PathBuilder.ReportsFieldsByWorkflowPath(path,"FieldsByWorkflow", txt);
            }
        }
        
        /// <summary>
        /// Class TasksImportSkeemaPath <br />
        /// &lt;ImportSkeema /&gt; <br />
        /// </summary>
        [global::ZenriNex.CeliumGeneratedAttribute()]
        [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="TasksImportSkeema")]
        public class TasksImportSkeemaPath : global::ZenriNex.BasePath, global::ZenriNex.ICeliumPathWrapper {
            
            public PathBuilder.TasksImportSkeemaPath SetPath(string newPath) {
                this.path = newPath;
                return this;
            }
            
            public TasksImportSkeemaPath() {
            }
            
            public TasksImportSkeemaPath(string previousPath, string newNode, string predicate) {
                if (newNode == "")
                    this.path = "";
                else
                    this.path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }
            
            public PathBuilder.TasksImportSkeemaPath Clone() {
                return new PathBuilder.TasksImportSkeemaPath("", "", null).SetPath(this.path);
            }
            public static PathBuilder.TasksImportSkeemaPath FromTransactionContext(IApplicationRepository app) {
                var x = CPathExpression.Compile(TransactionContext.InvocationXPath);
                var s = app.Host.FindSchema(TransactionContext.SchemaURI);
                var c = s.FindElement(TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.TasksImportSkeemaPath>(x, s, s.Root, c);
            }
        
            public string ParentPath {
                get {
                    if (path.IndexOf("/", 1) > -1) {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            
            public PathBuilder.TasksImportSkeemaPath Where(TasksImportSkeema.BaseField field, object val) {
                return this.Where(field, "=", val);
            }
            
            public PathBuilder.TasksImportSkeemaPath Where(TasksImportSkeema.BaseField field, string comp, object val) {
                PathBuilder.TasksImportSkeemaPath ret = Clone();
                if (ret.path.EndsWith("]"))
                    ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
                else
                    ret.path += "[";
                    string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                ret.path += (string)(field) + comp + (val == null ? "null" : (valDelim + strVal + valDelim)) + "]";
                return ret;
            }
            
        }
        
        /// <summary>
        /// Class TasksPath <br />
        /// &lt;Tasks /&gt; <br />
        /// </summary>
        [global::ZenriNex.CeliumGeneratedAttribute()]
        [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Tasks")]
        public class TasksPath : global::ZenriNex.BasePath, global::ZenriNex.ICeliumPathWrapper {
            
            public PathBuilder.TasksPath SetPath(string newPath) {
                this.path = newPath;
                return this;
            }
            
            public TasksPath() {
            }
            
            public TasksPath(string previousPath, string newNode, string predicate) {
                if (newNode == "")
                    this.path = "";
                else
                    this.path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }
            
            public PathBuilder.TasksPath Clone() {
                return new PathBuilder.TasksPath("", "", null).SetPath(this.path);
            }
            public static PathBuilder.TasksPath FromTransactionContext(IApplicationRepository app) {
                var x = CPathExpression.Compile(TransactionContext.InvocationXPath);
                var s = app.Host.FindSchema(TransactionContext.SchemaURI);
                var c = s.FindElement(TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.TasksPath>(x, s, s.Root, c);
            }
        
            public string ParentPath {
                get {
                    if (path.IndexOf("/", 1) > -1) {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            
            public PathBuilder.TasksPath Where(Tasks.BaseField field, object val) {
                return this.Where(field, "=", val);
            }
            
            public PathBuilder.TasksPath Where(Tasks.BaseField field, string comp, object val) {
                PathBuilder.TasksPath ret = Clone();
                if (ret.path.EndsWith("]"))
                    ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
                else
                    ret.path += "[";
                    string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                ret.path += (string)(field) + comp + (val == null ? "null" : (valDelim + strVal + valDelim)) + "]";
                return ret;
            }
            
            public PathBuilder.TasksImportSkeemaPath ImportSkeema() {
                return new PathBuilder.TasksImportSkeemaPath(path,"ImportSkeema","");
            }
            
            public PathBuilder.TasksImportSkeemaPath ImportSkeema(string predicate) {
                return new PathBuilder.TasksImportSkeemaPath(path,"ImportSkeema",predicate);
            }
            
            public PathBuilder.TasksImportSkeemaPath ImportSkeema(TasksImportSkeema.BaseField field, object val) {
                return this.ImportSkeema(field, "=", val);
            }
            
            public PathBuilder.TasksImportSkeemaPath ImportSkeema(TasksImportSkeema.BaseField field, string comp, object val) {
                string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.TasksImportSkeemaPath(path,"ImportSkeema",((string)(field) + comp + valDelim + strVal + valDelim));
            }
            
            public PathBuilder.TasksImportSkeemaPath ImportSkeema(params TasksImportSkeema.Predicate[] pred) {
                if (pred.Length ==  1)
                    return new PathBuilder.TasksImportSkeemaPath(path,"ImportSkeema", pred[0].Text);
                var txt = "";
                foreach (var p in pred)
                    txt += (txt != "" ? ", " : "") + p.Text;
                return new PathBuilder.TasksImportSkeemaPath(path,"ImportSkeema", txt);
            }
        }
        
        /// <summary>
        /// Class CustomViewDataPath <br />
        /// &lt;CustomViewData /&gt; <br />
        /// </summary>
        [global::ZenriNex.CeliumGeneratedAttribute()]
        [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="CustomViewData")]
        public class CustomViewDataPath : global::ZenriNex.BasePath, global::ZenriNex.ICeliumPathWrapper {
            
            public PathBuilder.CustomViewDataPath SetPath(string newPath) {
                this.path = newPath;
                return this;
            }
            
            public CustomViewDataPath() {
            }
            
            public CustomViewDataPath(string previousPath, string newNode, string predicate) {
                if (newNode == "")
                    this.path = "";
                else
                    this.path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }
            
            public PathBuilder.CustomViewDataPath Clone() {
                return new PathBuilder.CustomViewDataPath("", "", null).SetPath(this.path);
            }
            public static PathBuilder.CustomViewDataPath FromTransactionContext(IApplicationRepository app) {
                var x = CPathExpression.Compile(TransactionContext.InvocationXPath);
                var s = app.Host.FindSchema(TransactionContext.SchemaURI);
                var c = s.FindElement(TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.CustomViewDataPath>(x, s, s.Root, c);
            }
        
            public string ParentPath {
                get {
                    if (path.IndexOf("/", 1) > -1) {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            
            public PathBuilder.CustomViewDataPath Where(CustomViewData.BaseField field, object val) {
                return this.Where(field, "=", val);
            }
            
            public PathBuilder.CustomViewDataPath Where(CustomViewData.BaseField field, string comp, object val) {
                PathBuilder.CustomViewDataPath ret = Clone();
                if (ret.path.EndsWith("]"))
                    ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
                else
                    ret.path += "[";
                    string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                ret.path += (string)(field) + comp + (val == null ? "null" : (valDelim + strVal + valDelim)) + "]";
                return ret;
            }
            
        }
        
        /// <summary>
        /// Class AdhocReportConfigLevelFieldRefPath <br />
        /// &lt;AdhocReportConfigLevelFieldRef /&gt; <br />
        /// </summary>
        [global::ZenriNex.CeliumGeneratedAttribute()]
        [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelFieldRef")]
        public class AdhocReportConfigLevelFieldRefPath : global::ZenriNex.BasePath, global::ZenriNex.ICeliumPathWrapper {
            
            public PathBuilder.AdhocReportConfigLevelFieldRefPath SetPath(string newPath) {
                this.path = newPath;
                return this;
            }
            
            public AdhocReportConfigLevelFieldRefPath() {
            }
            
            public AdhocReportConfigLevelFieldRefPath(string previousPath, string newNode, string predicate) {
                if (newNode == "")
                    this.path = "";
                else
                    this.path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }
            
            public PathBuilder.AdhocReportConfigLevelFieldRefPath Clone() {
                return new PathBuilder.AdhocReportConfigLevelFieldRefPath("", "", null).SetPath(this.path);
            }
            public static PathBuilder.AdhocReportConfigLevelFieldRefPath FromTransactionContext(IApplicationRepository app) {
                var x = CPathExpression.Compile(TransactionContext.InvocationXPath);
                var s = app.Host.FindSchema(TransactionContext.SchemaURI);
                var c = s.FindElement(TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.AdhocReportConfigLevelFieldRefPath>(x, s, s.Root, c);
            }
        
            public string ParentPath {
                get {
                    if (path.IndexOf("/", 1) > -1) {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            
            public PathBuilder.AdhocReportConfigLevelFieldRefPath Where(AdhocReportConfigLevelFieldRef.BaseField field, object val) {
                return this.Where(field, "=", val);
            }
            
            public PathBuilder.AdhocReportConfigLevelFieldRefPath Where(AdhocReportConfigLevelFieldRef.BaseField field, string comp, object val) {
                PathBuilder.AdhocReportConfigLevelFieldRefPath ret = Clone();
                if (ret.path.EndsWith("]"))
                    ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
                else
                    ret.path += "[";
                    string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                ret.path += (string)(field) + comp + (val == null ? "null" : (valDelim + strVal + valDelim)) + "]";
                return ret;
            }
            
            public PathBuilder.FieldFormattingPath Rendition() {
                return new PathBuilder.FieldFormattingPath(path,"Rendition","");
            }
            
            public PathBuilder.FieldFormattingPath Rendition(string predicate) {
                return new PathBuilder.FieldFormattingPath(path,"Rendition",predicate);
            }
            
            public PathBuilder.FieldFormattingPath Rendition(FieldFormatting.BaseField field, object val) {
                return this.Rendition(field, "=", val);
            }
            
            public PathBuilder.FieldFormattingPath Rendition(FieldFormatting.BaseField field, string comp, object val) {
                string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldFormattingPath(path,"Rendition",((string)(field) + comp + valDelim + strVal + valDelim));
            }
            
            public PathBuilder.FieldFormattingPath Rendition(params FieldFormatting.Predicate[] pred) {
                if (pred.Length ==  1)
                    return new PathBuilder.FieldFormattingPath(path,"Rendition", pred[0].Text);
                var txt = "";
                foreach (var p in pred)
                    txt += (txt != "" ? ", " : "") + p.Text;
                return new PathBuilder.FieldFormattingPath(path,"Rendition", txt);
            }
            
            public PathBuilder.ConditionalFormattingPath ConditionalRenditions() {
                return new PathBuilder.ConditionalFormattingPath(path,"ConditionalRenditions","");
            }
            
            public PathBuilder.ConditionalFormattingPath ConditionalRenditions(string predicate) {
                return new PathBuilder.ConditionalFormattingPath(path,"ConditionalRenditions",predicate);
            }
            
            public PathBuilder.ConditionalFormattingPath ConditionalRenditions(ConditionalFormatting.BaseField field, object val) {
                return this.ConditionalRenditions(field, "=", val);
            }
            
            public PathBuilder.ConditionalFormattingPath ConditionalRenditions(ConditionalFormatting.BaseField field, string comp, object val) {
                string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ConditionalFormattingPath(path,"ConditionalRenditions",((string)(field) + comp + valDelim + strVal + valDelim));
            }
            
            public PathBuilder.ConditionalFormattingPath ConditionalRenditions(params ConditionalFormatting.Predicate[] pred) {
                if (pred.Length ==  1)
                    return new PathBuilder.ConditionalFormattingPath(path,"ConditionalRenditions", pred[0].Text);
                var txt = "";
                foreach (var p in pred)
                    txt += (txt != "" ? ", " : "") + p.Text;
                return new PathBuilder.ConditionalFormattingPath(path,"ConditionalRenditions", txt);
            }
        }
        
        /// <summary>
        /// Class AdhocReportConfigLevelColoringPath <br />
        /// &lt;AdhocReportConfigLevelColoring /&gt; <br />
        /// </summary>
        [global::ZenriNex.CeliumGeneratedAttribute()]
        [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelColoring")]
        public class AdhocReportConfigLevelColoringPath : global::ZenriNex.BasePath, global::ZenriNex.ICeliumPathWrapper {
            
            public PathBuilder.AdhocReportConfigLevelColoringPath SetPath(string newPath) {
                this.path = newPath;
                return this;
            }
            
            public AdhocReportConfigLevelColoringPath() {
            }
            
            public AdhocReportConfigLevelColoringPath(string previousPath, string newNode, string predicate) {
                if (newNode == "")
                    this.path = "";
                else
                    this.path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }
            
            public PathBuilder.AdhocReportConfigLevelColoringPath Clone() {
                return new PathBuilder.AdhocReportConfigLevelColoringPath("", "", null).SetPath(this.path);
            }
            public static PathBuilder.AdhocReportConfigLevelColoringPath FromTransactionContext(IApplicationRepository app) {
                var x = CPathExpression.Compile(TransactionContext.InvocationXPath);
                var s = app.Host.FindSchema(TransactionContext.SchemaURI);
                var c = s.FindElement(TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.AdhocReportConfigLevelColoringPath>(x, s, s.Root, c);
            }
        
            public string ParentPath {
                get {
                    if (path.IndexOf("/", 1) > -1) {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            
            public PathBuilder.AdhocReportConfigLevelColoringPath Where(AdhocReportConfigLevelColoring.BaseField field, object val) {
                return this.Where(field, "=", val);
            }
            
            public PathBuilder.AdhocReportConfigLevelColoringPath Where(AdhocReportConfigLevelColoring.BaseField field, string comp, object val) {
                PathBuilder.AdhocReportConfigLevelColoringPath ret = Clone();
                if (ret.path.EndsWith("]"))
                    ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
                else
                    ret.path += "[";
                    string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                ret.path += (string)(field) + comp + (val == null ? "null" : (valDelim + strVal + valDelim)) + "]";
                return ret;
            }
            
        }
        
        /// <summary>
        /// Class AdhocReportConfigLevelChartOptionsPath <br />
        /// &lt;AdhocReportConfigLevelChartOptions /&gt; <br />
        /// </summary>
        [global::ZenriNex.CeliumGeneratedAttribute()]
        [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelChartOptions")]
        public class AdhocReportConfigLevelChartOptionsPath : global::ZenriNex.BasePath, global::ZenriNex.ICeliumPathWrapper {
            
            public PathBuilder.AdhocReportConfigLevelChartOptionsPath SetPath(string newPath) {
                this.path = newPath;
                return this;
            }
            
            public AdhocReportConfigLevelChartOptionsPath() {
            }
            
            public AdhocReportConfigLevelChartOptionsPath(string previousPath, string newNode, string predicate) {
                if (newNode == "")
                    this.path = "";
                else
                    this.path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }
            
            public PathBuilder.AdhocReportConfigLevelChartOptionsPath Clone() {
                return new PathBuilder.AdhocReportConfigLevelChartOptionsPath("", "", null).SetPath(this.path);
            }
            public static PathBuilder.AdhocReportConfigLevelChartOptionsPath FromTransactionContext(IApplicationRepository app) {
                var x = CPathExpression.Compile(TransactionContext.InvocationXPath);
                var s = app.Host.FindSchema(TransactionContext.SchemaURI);
                var c = s.FindElement(TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.AdhocReportConfigLevelChartOptionsPath>(x, s, s.Root, c);
            }
        
            public string ParentPath {
                get {
                    if (path.IndexOf("/", 1) > -1) {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            
            public PathBuilder.AdhocReportConfigLevelChartOptionsPath Where(AdhocReportConfigLevelChartOptions.BaseField field, object val) {
                return this.Where(field, "=", val);
            }
            
            public PathBuilder.AdhocReportConfigLevelChartOptionsPath Where(AdhocReportConfigLevelChartOptions.BaseField field, string comp, object val) {
                PathBuilder.AdhocReportConfigLevelChartOptionsPath ret = Clone();
                if (ret.path.EndsWith("]"))
                    ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
                else
                    ret.path += "[";
                    string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                ret.path += (string)(field) + comp + (val == null ? "null" : (valDelim + strVal + valDelim)) + "]";
                return ret;
            }
            
        }
        
        /// <summary>
        /// Class AdhocReportConfigLevelScriptSourcePath <br />
        /// &lt;AdhocReportConfigLevelScriptSource /&gt; <br />
        /// </summary>
        [global::ZenriNex.CeliumGeneratedAttribute()]
        [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelScriptSource")]
        public class AdhocReportConfigLevelScriptSourcePath : global::ZenriNex.BasePath, global::ZenriNex.ICeliumPathWrapper {
            
            public PathBuilder.AdhocReportConfigLevelScriptSourcePath SetPath(string newPath) {
                this.path = newPath;
                return this;
            }
            
            public AdhocReportConfigLevelScriptSourcePath() {
            }
            
            public AdhocReportConfigLevelScriptSourcePath(string previousPath, string newNode, string predicate) {
                if (newNode == "")
                    this.path = "";
                else
                    this.path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }
            
            public PathBuilder.AdhocReportConfigLevelScriptSourcePath Clone() {
                return new PathBuilder.AdhocReportConfigLevelScriptSourcePath("", "", null).SetPath(this.path);
            }
            public static PathBuilder.AdhocReportConfigLevelScriptSourcePath FromTransactionContext(IApplicationRepository app) {
                var x = CPathExpression.Compile(TransactionContext.InvocationXPath);
                var s = app.Host.FindSchema(TransactionContext.SchemaURI);
                var c = s.FindElement(TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.AdhocReportConfigLevelScriptSourcePath>(x, s, s.Root, c);
            }
        
            public string ParentPath {
                get {
                    if (path.IndexOf("/", 1) > -1) {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            
            public PathBuilder.AdhocReportConfigLevelScriptSourcePath Where(AdhocReportConfigLevelScriptSource.BaseField field, object val) {
                return this.Where(field, "=", val);
            }
            
            public PathBuilder.AdhocReportConfigLevelScriptSourcePath Where(AdhocReportConfigLevelScriptSource.BaseField field, string comp, object val) {
                PathBuilder.AdhocReportConfigLevelScriptSourcePath ret = Clone();
                if (ret.path.EndsWith("]"))
                    ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
                else
                    ret.path += "[";
                    string valDelim = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string strVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                ret.path += (string)(field) + comp + (val == null ? "null" : (valDelim + strVal + valDelim)) + "]";
                return ret;
            }
            
        }
        
        /// <summary>
        /// Class AdhocReportConfigLevelCustomRenderPath <br />
        /// &lt;AdhocReportConfigLevelCustomRender /&gt; <br />
        /// </summary>
        [global::ZenriNex.CeliumGeneratedAttribute()]
        [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelCustomRender")]
        public partial class AdhocReportConfigLevelCustomRenderPath : global::ZenriNex.BasePath, global::ZenriNex.ICeliumPathWrapper {
            
            public PathBuilder.AdhocReportConfigLevelCustomRenderPath SetPath(string newPath) {
                this.path = newPath;
                return this;
            }
            
            public AdhocReportConfigLevelCustomRenderPath() {
            }
            
            public AdhocReportConfigLevelCustomRenderPath(string previousPath, string newNode, string predicate) {
                if (newNode == "")
                    this.path = "";
                else
                    this.path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "")
                    this.path += "[" + predicate + "]";
            }
            
            public PathBuilder.AdhocReportConfigLevelCustomRenderPath Clone() {
                return new PathBuilder.AdhocReportConfigLevelCustomRenderPath("", "", null).SetPath(this.path);
            }
        }
    }
}

#pragma warning restore 1591
