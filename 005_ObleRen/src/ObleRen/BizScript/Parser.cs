/*
 * Declares the shapes of a script's clauses as plain classes, one per clause, with no parsing
 * logic of its own. Each member carries an Order attribute that ranks it within its clause. String
 * members initialised to text such as "fields" or "(" hold the fixed words and brackets the clause
 * spells out. Other members hold names, numbers or nested expressions, so clauses like fields,
 * sort and proximity are built from the smaller definitions above them.
 */
using System;
using System.Linq;
using System.IO;
using GenParser;
using ZenriNex;
using GenParser.ExpressionEngine;

namespace ObleRen.BizScript
{
    /// <summary>
    /// A field name, optionally followed by a bracketed aggregate, as in price[total].
    /// </summary>
    public class FieldDefinition
    {
       [Order(1)]
       [Literal(true)]
        public string FieldName;

        [Order(2)]
        [Optional]
        public FieldAggregate Aggregate;

        public class FieldAggregate
        {
           [Order(1)]
            public string Open = "[";

           [Order(2)]
            [OneOf("count","min","max","total","average","file","groupby")]
            public string Type; 

           [Order(3)]
            public string Close = "]";
        }
    } 

    public class SortDefinition
    {
       [Order(1)]
       [Literal(true)]
       public string FieldName;

       [Order(2)]
       [OneOf("ascending","descending")]
       public string Type; 

    } 

    /// <summary>
    /// Spells fields( then comma-separated field definitions then ), as in fields(name,
    /// price[max]).
    /// </summary>
    public class FieldList
    {
       [Order(1)]
        public string Field = "fields";
        [Order(2)]
        public string Open = "(";
        [Order(3)]
        [ListSeparator(",")]
        public FieldDefinition[] Fields;
       [Order(4)]
        public string Close = ")";
    } 

    /// <summary>
    /// Same layout as FieldList but with sort definitions, as in sort(name descending).
    /// </summary>
    public class SortList
    {
       [Order(1)]
        public string Sort = "sort";
        [Order(2)]
        public string Open = "(";
        [Order(3)]
        [ListSeparator(",")]
        public SortDefinition[] Fields;
       [Order(4)]
        public string Close = ")";
    } 


    public class TopDec
    {
       [Order(1)]
        public string Top = "top";
       [Order(2)]
       [Literal]
        public string Num;
    }

    public class Awaiting
    {
        [Order(1)]
        public string Await = "await";
        [Order(2)]
        [Literal]
        public string Num;
    }

    /// <summary>
    /// Two expressions inside proximity( … ), with the longitude before the comma and the latitude
    /// after it.
    /// </summary>
    public class Proximity
    {
        [Order(1)]
        public string Prox = "proximity";
        [Order(2)]
        public string Open = "(";
        [Order(3)]
        public Expression Long;
        [Order(4)]
        public string Cm = ",";
        [Order(5)]
        public Expression Lat;
        [Order(6)]
        public string Close = ")";
    } 

    public class Files
    {
        [Order(1)]
        public string File = "files";
    } 

    public class FileIDs
    {
        [Order(1)]
        public string File = "fileIDs";
    } 

    /// <summary>
    /// The word range, a start expression, the word to, then an end expression.
    /// </summary>
    public class RangeDec
    {
       [Order(1)]
        public string Top = "range";
        [Order(2)]
        public Expression Start;
       [Order(3)]
        public string To = "to";
       [Order(4)]
        public Expression End;

    }

    /// <summary>
    /// The two words no checks in sequence.
    /// </summary>
    public class LaxChecking
    {
        [Order(1)]
        public string Lax = "no";
       [Order(3)]
        public string To = "checks";
    }

    /// <summary>
    /// The words links from, followed by a path expression.
    /// </summary>
    public class BackLinks
    {
        [Order(3)]
        public string Links = "links";
        [Order(4)]
        public string For = "from";
        [Order(5)]
        public CPathExpression PathToType;
    }

    public class Deep
    {
       [Order(3)]
        public string DeepT = "deep";
        [Order(4)]
        [Optional]
        [Literal(true)]
        public string Filter;
    }

    /// <summary>
    /// The word cache, optionally followed by a value held in Mins.
    /// </summary>
    public class Cache
    {
       [Order(3)]
        public string C = "cache";
        [Order(4)]
        [Optional]
        [Literal(false)]
        public string Mins;
    }

    public class Lock
    {
        [Order(1)]
        public string C = "lock";
        /// <summary>
        /// The lock kind must be none, exclusive or page.
        /// </summary>
        [Order(2)]
        [OneOf("none","exclusive", "page")]
        public string Type;
    }


    public class Async
    {
        [Order(1)]
        public string C = "async";
    }
}
