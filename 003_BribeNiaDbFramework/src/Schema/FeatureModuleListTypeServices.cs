using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
}
