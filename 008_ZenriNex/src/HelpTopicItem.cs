/*
 * Plain data holder for a help topic's ID and title, plus schema and type names that the
 * two-argument constructor leaves null.
 */
namespace ZenriNex
{
    public class HelpTopicItem
    {
        public string ID;
        public string Title;
        public string ItemSchema;
        public string ItemCType;

        public HelpTopicItem(string id, string title, string schema, string ctype)
        {
            this.ID = id;
            this.Title = title;
            this.ItemSchema = schema;
            this.ItemCType = ctype;
        }

        public HelpTopicItem(string id, string title)
        {
            this.ID = id;
            this.Title = title;
        }
    }
}
