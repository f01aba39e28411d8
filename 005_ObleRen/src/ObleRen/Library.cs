/*
 * Describes a catalog of apps, the releases of each app and the changes within each release.
 * Library holds an array of App, each App holds an array of Release, and each Release holds an
 * array of Change.
 */
using System;

namespace ObleRen
{
    [Serializable]
    public class Library
    {
        public App[] Apps;

        /// <summary>
        /// Apps stays null until it is assigned or filled by deserialization.
        /// </summary>
        public Library() { }

        [Serializable]
        public class App
        {
            public string Name;
            public string Title;
            public string Description;
            public string LogoURL;
            public string Version;
            public string AppZipFile;

			/// <summary>
			/// Runtime serialization skips these four fields, so after deserialization they hold
			/// defaults: false and DateTime.MinValue.
			/// </summary>
			[NonSerialized] public bool Installed;
            [NonSerialized] public bool Published;
            [NonSerialized] public bool Updated;
            [NonSerialized] public DateTime UpdateDate;

            public Release[] Releases;

			/// <summary>
			/// Returns "(not set)" only when Name is null; an empty Name is returned as it is.
			/// </summary>
			public override string ToString() { return this.Name!=null ? this.Name : "(not set)"; }

            [Serializable]
            public class Release
            {
                public string Version;
                public DateTime Date;
                public Change[] Changes;
                [Serializable]
                public class Change
                {
                    public string Title;
                    public string Text;
                    public string Category;
                    public bool MajorFeature;

                    /// <summary>
                    /// Name reads Text, and the empty setter discards any assigned value, so Text
                    /// never changes through Name.
                    /// </summary>
                    public string Name { get { return Text; } set { } }
                }
            }
        }
    }
}
