/*
 * Row source for the grid: count, lookup by key or index, enumeration, and two list-change events.
 */
using System.Data;
using System.ComponentModel;
using System.Collections;

namespace calrora
{
    public interface IGridSource
    {
        int Count { get;}
        DataRow FindRow(object key);
        DataRow ItemAt(int index);
        IEnumerable Iterator { get;}
        event ListChangedEventHandler ListChanging;
        event ListChangedEventHandler ListChanged;
    }
}
