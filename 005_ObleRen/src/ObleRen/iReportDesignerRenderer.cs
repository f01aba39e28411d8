/*
 * Contract for rendering a report designer output for a record, with PDF, header and XML options.
 */
using ZenriNex;

namespace ObleRen
{
    public interface IReportDesignerRenderer
    {
        string Render(IQueryEngineHost host, ReportDesigner.Output output, string recTitle, CPathExpression path, IDataSourceNode reportInput, bool asPDF, bool includeHeader, bool forceXml);
    }
}
